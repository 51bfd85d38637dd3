namespace VeldaBex.PortalService.Dtos
{
    public class PatchOrganizationDto
    {
    }
}
