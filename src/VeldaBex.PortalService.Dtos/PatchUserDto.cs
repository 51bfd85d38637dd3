namespace VeldaBex.PortalService.Dtos
{
    public class PatchUserDto
    {
    }
}
