/*
 * Fetches the public tender list over HTTP and turns the JSON body into TenderDto objects, using
 * query-string and deserialization helpers inherited from CommonServiceBase.
 */
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using SDK.Dtos;
using SDK.Interfaces.Tender;
using SDK.Services.Common;

namespace SDK.Services.Tender
{
    public class TenderService : CommonServiceBase, ITenderService
    {
        private readonly IHttpClientFactory _clientFactory;
        public TenderService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        public async Task<List<TenderDto>> GetPublicTenders(CancellationToken cancellationToken, TenderSearchDtoCriteria criteria = null)
        {
            try
            {
                // With null criteria the request goes to "portal/noname/tenders?" with nothing
                // after the question mark.
                var queryVariables = string.Empty;
                if (criteria != null)
                {
                    queryVariables = ToQueryStringForUsers(criteria);
                }
                // The relative path resolves against the base address configured for the named
                // client "public".
                using (var client = _clientFactory.CreateClient("public"))
                {
                    HttpResponseMessage response = await client.GetAsync($"portal/noname/tenders?{queryVariables}", cancellationToken);
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync();
                    // An empty body yields an empty list rather than null.
                    return !string.IsNullOrEmpty(json) ? DeserializeJson<List<TenderDto>>(json) : new List<TenderDto>();
                }
            }
            catch (Exception ex)
            {
                // Every failure, including a non-success status or cancellation, is rethrown as a
                // plain Exception, so callers must check InnerException for the cause.
                throw new Exception("An error occurred while fetching user data.", ex);
            }
        }
    }
}
