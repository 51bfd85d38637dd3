namespace VeldaBex.PortalService.Dtos
{
    public class MiniViewUserDto
    {
    }
}
