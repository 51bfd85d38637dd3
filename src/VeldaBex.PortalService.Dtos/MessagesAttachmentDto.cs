/*
 * Attachment Id and FileName, tied to a message by its Guid code.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class MessagesAttachmentDto
    {
        public int Id { get; set; }
        public Guid MessageCode { get; set; }
        public string FileName { get; set; }
    }
}
