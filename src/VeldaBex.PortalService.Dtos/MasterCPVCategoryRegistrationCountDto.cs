namespace VeldaBex.PortalService.Dtos
{
    public class MasterCPVCategoryRegistrationCountDto
    {
    }
}
