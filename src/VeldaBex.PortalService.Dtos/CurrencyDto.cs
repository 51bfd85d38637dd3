namespace VeldaBex.PortalService.Dtos
{
    public class CurrencyDto
    {
    }
}
