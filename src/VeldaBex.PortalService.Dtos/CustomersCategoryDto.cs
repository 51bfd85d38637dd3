/*
 * Customer category with a Code and a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CustomersCategoryDto
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
