/*
 * Links an organization id to a profile by its Guid code, with its own Id.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class AssignProfileToOrganizationDto
    {
        public int Id { get; set; }
        public int OrganizationId { get; set; }
        public Guid ProfileCode { get; set; }
    }
}
