/*
 * Filter with a nullable PartyId and CreatedFrom, either of which may stay unset.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class SupportTicketDtoCriteria
    {
        public int? PartyId { get; set; }
        public DateTime? CreatedFrom { get; set; }
    }
}
