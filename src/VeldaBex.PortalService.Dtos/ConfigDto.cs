namespace VeldaBex.PortalService.Dtos
{
    public class ConfigDto
    {
    }
}
