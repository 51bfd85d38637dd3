/*
 * A customer's user group: system code, name, customer code and a list of service ids.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CustomerUserGroupDto
    {
        public string SystemCode { get; set; }
        public string Name { get; set; }
        public string CustomerCode { get; set; }
        public List<int> ServiceIds { get; set; }
    }
}
