namespace VeldaBex.PortalService.Dtos
{
    public class CountDto
    {
    }
}
