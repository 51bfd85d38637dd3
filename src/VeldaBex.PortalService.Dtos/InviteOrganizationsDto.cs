/*
 * Wraps a list of OrganizationDto values to invite.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class InviteOrganizationsDto
    {
        public List<OrganizationDto> Organizations { get; set; }
    }
}
