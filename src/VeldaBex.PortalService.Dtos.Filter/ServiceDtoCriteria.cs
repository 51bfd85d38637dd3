/*
 * Filter object that carries only a service Code string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class ServiceDtoCriteria
    {
        public string Code { get; set; }
    }
}
