namespace VeldaBex.PortalService.Dtos
{
    public class RegisteredUserInfoDto
    {
    }
}
