/*
 * Filter object that carries only a timezone Code string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class TimezoneDtoCriteria
    {
        public string Code { get; set; }
    }
}
