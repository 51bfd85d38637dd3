/*
 * Filter object that holds a single CustomerCode string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class CustomersThemeDtoCriteria
    {
        public string CustomerCode { get; set; }
    }
}
