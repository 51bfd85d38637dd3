/*
 * Filter object that carries only a country Code string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class CountryDtoCriteria
    {
        public string Code { get; set; }
    }
}
