namespace VeldaBex.PortalService.Dtos
{
    public class CompanyProfileDto
    {
    }
}
