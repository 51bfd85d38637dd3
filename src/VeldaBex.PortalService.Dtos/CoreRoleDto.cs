namespace VeldaBex.PortalService.Dtos
{
    public class CoreRoleDto
    {
    }
}
