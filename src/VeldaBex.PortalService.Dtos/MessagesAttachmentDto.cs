namespace VeldaBex.PortalService.Dtos
{
    public class MessagesAttachmentDto
    {
    }
}
