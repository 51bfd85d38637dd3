namespace VeldaBex.PortalService.Dtos
{
    public class OrganizationsRequirementDto
    {
    }
}
