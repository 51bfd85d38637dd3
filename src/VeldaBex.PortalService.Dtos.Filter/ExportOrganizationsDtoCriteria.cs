/*
 * Filter with SearchText and a nullable IsActive, so the flag can stay unset.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class ExportOrganizationsDtoCriteria
    {
        public string SearchText { get; set; }
        public bool? IsActive { get; set; }
    }
}
