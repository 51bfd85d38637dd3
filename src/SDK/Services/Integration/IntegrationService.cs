/*
 * Reads the integration settings from the portal through the "GatewayClient" named client, not the
 * "public" one. A non-success status throws, an empty body gives an empty list, and every failure
 * is rethrown wrapped in a plain Exception.
 */
using System.Net.Http;
using System.Text.Json;
using VeldaBex.PortalService.Dtos;
using SDK.Services.Common;

namespace SDK.Services.Integration
{
    public class IntegrationService : CommonServiceBase, Interfaces.Integration.IIntegrationService
    {
        private readonly IHttpClientFactory _clientFactory;

        public IntegrationService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        public async Task<List<IntegrationSettingDto>> GetIntergationSettingssAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/integration/settings", cancellationToken);
                response.EnsureSuccessStatusCode();

                // The token covers only the GET; reading the body here cannot be cancelled.
                var json = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(json) ? DeserializeJson<List<IntegrationSettingDto>>(json) : new List<IntegrationSettingDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
