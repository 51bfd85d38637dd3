namespace VeldaBex.PortalService.Dtos
{
    public class TimezoneDto
    {
    }
}
