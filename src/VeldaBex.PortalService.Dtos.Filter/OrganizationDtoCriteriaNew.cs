/*
 * Organization filter with search text, a sort key, and nullable IsActive, PageNumber and
 * PageSize, so each of them can be left unset.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class OrganizationDtoCriteriaNew
    {
        public string SearchText { get; set; }
        public bool? IsActive { get; set; }
        public string OrderBy { get; set; }
        public int? PageNumber { get; set; }
        public int? PageSize { get; set; }
    }
}
