namespace VeldaBex.PortalService.Dtos
{
    public class AssignProfileToOrganizationDto
    {
    }
}
