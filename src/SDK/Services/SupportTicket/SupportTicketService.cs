/*
 * Fetches the support-ticket list through the "GatewayClient" named client. Optional criteria are
 * turned into a query string by the inherited ToQueryString, and the JSON body is read back with
 * the inherited DeserializeJson. Any failure is wrapped in a general Exception that keeps the
 * original as its inner exception, including a non-success status raised by
 * EnsureSuccessStatusCode.
 */
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using SDK.Interfaces.SupportTicket;
using SDK.Services.Common;

namespace SDK.Services.SupportTicket
{
    public class SupportTicketService : CommonServiceBase, ISupportTicketService
    {
        private readonly IHttpClientFactory _clientFactory;
        public SupportTicketService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        public async Task<List<SupportTicketDto>> GetSupportTickets(SupportTicketDtoCriteria criteria, CancellationToken cancellationToken)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    var queryVariables = string.Empty;
                    // With null criteria the request still goes to "portal/supporttickets?", with
                    // an empty query part.
                    if (criteria != null)
                    {
                        queryVariables = ToQueryString(criteria);
                    }
                    HttpResponseMessage response = await client.GetAsync($"portal/supporttickets?{queryVariables}", cancellationToken);
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync();
                    // An empty body gives an empty list, never null.
                    return !string.IsNullOrEmpty(json) ? DeserializeJson<List<SupportTicketDto>>(json) : new List<SupportTicketDto>();
                }
            }
            catch (Exception ex)
            {
                // Cancellation is wrapped as well, so a caller that looks for
                // OperationCanceledException must inspect InnerException.
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
