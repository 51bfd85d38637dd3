/*
 * Fetches customer lists, customer settings and customer themes from the portal over HTTP and
 * turns the JSON replies into DTO lists. Each method creates the "public" named client from the
 * injected factory and sends one GET. A non-success status counts as an error, and an empty body
 * gives an empty list. Any exception, including cancellation and status errors, reaches callers
 * wrapped in a plain Exception with the cause as InnerException.
 */
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using SDK.Interfaces.Customer;
using SDK.Services.Common;

namespace SDK.Services.Customer
{
    public class CustomerService : CommonServiceBase, ICustomerService
    {
        /// <summary>
        /// Kept for the object's lifetime; each call creates a fresh client from it instead of
        /// storing one.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;

        public CustomerService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        public async Task<List<CustomerDto>> GetCustomersAsync(CustomerDtoCriteria? criteria, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                // With null criteria the request goes to "customers?" with nothing after the
                // question mark.
                var queryString = criteria != null ? ToQueryString(criteria) : string.Empty;

                var response = await client.GetAsync($"portal/noname/customers?{queryString}", cancellationToken);
                // Throws HttpRequestException on a non-2xx status, which the catch below wraps.
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();
                // An empty body yields a new empty list instead of passing an empty string to
                // DeserializeJson.
                return !string.IsNullOrEmpty(json) ? DeserializeJson<List<CustomerDto>>(json) : new List<CustomerDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<CustomerSettingDto>> GetCustomerSettingDtos()
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                // No cancellation token is passed here, so this request runs until it completes or
                // the client's timeout ends it.
                var response = await client.GetAsync($"portal/noname/customers/settings");
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(json) ? DeserializeJson<List<CustomerSettingDto>>(json) : new List<CustomerSettingDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<CustomersThemeDto>> GetCustomersThemeAsync(CustomersThemeDtoCriteria? criteria, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                var queryString = criteria != null ? ToQueryString(criteria) : string.Empty;

                var response = await client.GetAsync($"portal/noname/customers/customerstheme?{queryString}", cancellationToken);
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(json) ? DeserializeJson<List<CustomersThemeDto>>(json) : new List<CustomersThemeDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
