namespace VeldaBex.PortalService.Dtos
{
    public class OrganizationsFileCountDto
    {
    }
}
