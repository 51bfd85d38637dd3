namespace VeldaBex.PortalService.Dtos
{
    public class EmailKeyWordDto
    {
    }
}
