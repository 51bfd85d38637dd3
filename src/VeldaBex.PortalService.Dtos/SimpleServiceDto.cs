namespace VeldaBex.PortalService.Dtos
{
    public class SimpleServiceDto
    {
    }
}
