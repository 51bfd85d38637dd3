/*
 * Theme with an int Id, a CustomerCode and a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CustomersThemeDto
    {
        public int Id { get; set; }
        public string CustomerCode { get; set; }
        public string Name { get; set; }
    }
}
