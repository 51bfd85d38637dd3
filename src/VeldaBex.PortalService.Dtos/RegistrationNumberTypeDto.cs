namespace VeldaBex.PortalService.Dtos
{
    public class RegistrationNumberTypeDto
    {
    }
}
