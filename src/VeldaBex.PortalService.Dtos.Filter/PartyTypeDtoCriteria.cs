/*
 * Filter object that carries only a party type Code string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class PartyTypeDtoCriteria
    {
        public string Code { get; set; }
    }
}
