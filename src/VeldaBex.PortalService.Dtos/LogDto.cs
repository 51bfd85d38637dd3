namespace VeldaBex.PortalService.Dtos
{
    public class LogDto
    {
    }
}
