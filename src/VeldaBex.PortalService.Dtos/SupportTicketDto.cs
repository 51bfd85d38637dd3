/*
 * Ticket Subject and creation time for a party id.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class SupportTicketDto
    {
        public int PartyId { get; set; }
        public string Subject { get; set; }
        public DateTime CreatedAt { get; set; }
    }
}
