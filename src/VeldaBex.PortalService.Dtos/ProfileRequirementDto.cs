namespace VeldaBex.PortalService.Dtos
{
    public class ProfileRequirementDto
    {
    }
}
