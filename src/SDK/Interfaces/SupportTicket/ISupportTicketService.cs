/*
 * Declares one asynchronous query that returns support tickets filtered by a criteria object and
 * takes a cancellation token.
 */
using VeldaBex.Common.Utilities.Base;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;

namespace SDK.Interfaces.SupportTicket
{
    public interface ISupportTicketService
    {
        Task<List<SupportTicketDto>> GetSupportTickets(SupportTicketDtoCriteria criteria, CancellationToken cancellationToken);
    }
}
