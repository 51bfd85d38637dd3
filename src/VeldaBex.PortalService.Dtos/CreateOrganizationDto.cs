namespace VeldaBex.PortalService.Dtos
{
    public class CreateOrganizationDto
    {
    }
}
