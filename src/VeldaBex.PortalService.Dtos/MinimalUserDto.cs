/*
 * User with an int Id, a Guid and a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class MinimalUserDto
    {
        public int Id { get; set; }
        public Guid Guid { get; set; }
        public string Name { get; set; }
    }
}
