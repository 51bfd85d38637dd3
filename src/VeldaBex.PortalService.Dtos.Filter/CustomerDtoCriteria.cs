/*
 * Filter with customer Code and Name strings, both null until set.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class CustomerDtoCriteria
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
