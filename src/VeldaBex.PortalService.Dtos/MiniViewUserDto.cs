/*
 * User reduced to an int Id and a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class MiniViewUserDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
