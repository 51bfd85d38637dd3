/*
 * Filter object that carries only a VAT country Code string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class VatCountryDtoCriteria
    {
        public string Code { get; set; }
    }
}
