/*
 * Filter with Name and Vat plus a nullable IsActive, which can be true, false or unset.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class OrganizationDtoCriteria
    {
        public string Name { get; set; }
        public string Vat { get; set; }
        public bool? IsActive { get; set; }
    }
}
