/*
 * Category with an int Id, a string Code and a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CategoryDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
