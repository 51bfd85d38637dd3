/*
 * Fetches application records for a party and customer code through the "GatewayClient" HTTP
 * client. It returns an empty list for an empty body and wraps every failure in a general
 * exception.
 */
using Billing.API.DTOs.Models;
using SDK.Interfaces.Billing;
using SDK.Services.Common;

namespace SDK.Services.Billing
{
    public class BillingService : CommonServiceBase, IBillingService
    {
        private readonly IHttpClientFactory _clientFactory;

        public BillingService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        public async Task<List<ApplicationDto>> GetApplicationsByPartyIdAndCustomerCode(int partyId, string customerCode)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"billing-api/Applications/GetApplications/{partyId}/{customerCode}");
                // A non-success status throws here and lands in the catch below, so callers get
                // the wrapped exception rather than an empty list.
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStringAsync();

                // This guard is needed because DeserializeJson throws on an empty string.
                if (!string.IsNullOrEmpty(content))
                {
                    return DeserializeJson<List<ApplicationDto>>(content);
                }
                
                return new List<ApplicationDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
