namespace VeldaBex.PortalService.Dtos
{
    public class ServiceDto
    {
    }
}
