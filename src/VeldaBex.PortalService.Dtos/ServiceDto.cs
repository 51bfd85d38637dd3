/*
 * Service with Id, Code and Name, plus a list of CoreRoleDto roles.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class ServiceDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public List<CoreRoleDto> Roles { get; set; }
    }
}
