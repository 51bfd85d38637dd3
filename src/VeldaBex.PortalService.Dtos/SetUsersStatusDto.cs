namespace VeldaBex.PortalService.Dtos
{
    public class SetUsersStatusDto
    {
    }
}
