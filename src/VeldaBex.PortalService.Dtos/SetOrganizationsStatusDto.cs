/*
 * One IsActive value for a list of organization ids.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class SetOrganizationsStatusDto
    {
        public List<int> OrganizationIds { get; set; }
        public bool IsActive { get; set; }
    }
}
