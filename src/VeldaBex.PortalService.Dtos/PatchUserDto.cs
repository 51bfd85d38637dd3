/*
 * User change that carries only a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class PatchUserDto
    {
        public string Name { get; set; }
    }
}
