namespace VeldaBex.PortalService.Dtos
{
    public class InviteOrganizationsDto
    {
    }
}
