namespace VeldaBex.PortalService.Dtos
{
    public class CompanyProfileLocalizationDto
    {
    }
}
