/*
 * Message header: Guid code, sender and recipient party ids, Subject, send time and a read flag.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class MessageHeaderDto
    {
        public Guid Code { get; set; }
        public int SenderPartyId { get; set; }
        public int RecipientPartyId { get; set; }
        public string Subject { get; set; }
        public DateTime SentAt { get; set; }
        public bool IsRead { get; set; }
    }
}
