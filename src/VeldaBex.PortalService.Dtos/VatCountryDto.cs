namespace VeldaBex.PortalService.Dtos
{
    public class VatCountryDto
    {
    }
}
