namespace VeldaBex.PortalService.Dtos
{
    public class MessageHeaderDto
    {
    }
}
