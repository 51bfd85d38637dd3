/*
 * Filter object that carries only a currency Code string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class CurrencyDtoCriteria
    {
        public string Code { get; set; }
    }
}
