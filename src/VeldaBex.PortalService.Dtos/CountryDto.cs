namespace VeldaBex.PortalService.Dtos
{
    public class CountryDto
    {
    }
}
