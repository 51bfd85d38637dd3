namespace VeldaBex.PortalService.Dtos
{
    public class SetOrganizationsStatusDto
    {
    }
}
