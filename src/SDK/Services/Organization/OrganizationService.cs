/*
 * Wraps the portal's organization endpoints as async HTTP calls made through IHttpClientFactory.
 * Most methods use the "GatewayClient" named client under portal/organizations.
 * GetGlobalDirectoryCustomerCode, GetOrganizationByInvitationReferenceCode, GetAdministrationId,
 * GetOrganizationAdministrator, AlreadyRegisteredOrganizationCheck and ExportOrganizationsAsync
 * use the "public" client under portal/noname. Reads throw on an error status through
 * EnsureSuccessStatusCode and map an empty body to a new DTO, an empty list, 0 or false, while the
 * PATCH, DELETE and invite calls return the status success flag instead.
 * GetOrganizationAdministrator is the one method that chains calls: it fetches the global
 * directory customer code first and sends it as the x-tenant header.
 */
using VeldaBex.Common.Utilities;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using SDK.Interfaces.Organization;
using SDK.Services.Common;
using System.Net.Http;
using System.Net.Http.Json;

namespace SDK.Services.Organization
{
    public class OrganizationService : CommonServiceBase, IOrganizationService
    { 
        /// <summary>
        /// Factory for both named clients used here, "GatewayClient" and "public". It is the only
        /// state the service holds.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;

        public OrganizationService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        public async Task<OrganizationDto> GetOrganizationById(int orgId, CancellationToken cancellationToken, string companyIdentifier = "")
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");

                // nameof(companyIdentifier) yields the literal key "companyIdentifier". With the
                // default empty argument, the URL ends in "?companyIdentifier=" with no value.
                var response = await client.GetAsync($"portal/organizations/{orgId}?{nameof(companyIdentifier)}={companyIdentifier}", cancellationToken);
                response.EnsureSuccessStatusCode();

                string result = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(result) ? DeserializeJson<OrganizationDto>(result) : new OrganizationDto();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
        /// <summary>
        /// Takes no cancellation token, so callers cannot cancel this request. The body is returned
        /// as raw text and is not passed through DeserializeJson like the other results.
        /// </summary>
        public async Task<string> GetGlobalDirectoryCustomerCode()
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");

                var response = await client.GetAsync($"portal/noname/organizations/globaldirectoryccode");
                response.EnsureSuccessStatusCode();

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
                else
                {
                    return String.Empty;

                }
            }
            catch (Exception ex)
            {

                throw new Exception("An error occurred while fetching data.", ex);

            }
        }

        public async Task<OrganizationDto> GetOrganizationByInvitationReferenceCode(string refCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");

                // refCode goes into the InvitationReferenceCode query value unescaped, so it must
                // already be query-safe.
                var response = await client.GetAsync($"portal/noname/organizations/get-organization-by-reference-code?InvitationReferenceCode={refCode}", cancellationToken);
                response.EnsureSuccessStatusCode();

                string result = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(result) ? DeserializeJson<OrganizationDto>(result) : new OrganizationDto();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<int> GetAdministrationId(CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");

                var response = await client.GetAsync($"portal/noname/organizations/get-administration-id", cancellationToken);
                response.EnsureSuccessStatusCode();

                string result = await response.Content.ReadAsStringAsync();
                // The body is read as a bare JSON number, and an empty body maps to 0.
                return !string.IsNullOrEmpty(result) ? DeserializeJson<int>(result) : 0;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<UserDto> GetOrganizationAdministrator(int orgId, CancellationToken cancellationToken)
        {
            // Runs outside the try below, so an error in this lookup reaches the caller wrapped
            // once, by GetGlobalDirectoryCustomerCode itself, rather than wrapped twice.
            var customerCode = await GetGlobalDirectoryCustomerCode();
            if (string.IsNullOrEmpty(customerCode))
            {
                customerCode = string.Empty;
            }

            try
            {
                using var client = _clientFactory.CreateClient("public");
                // Removing x-tenant before adding it leaves exactly one value, because Add would
                // append a second value if the named client's configuration already set that
                // header. The change stays on this HttpClient instance, since each CreateClient
                // call returns a new one.
                client.DefaultRequestHeaders.Remove("x-tenant");
                client.DefaultRequestHeaders.Add("x-tenant", customerCode);

                var response = await client.GetAsync($"portal/noname/organizations/{orgId}/adminUser", cancellationToken);
                response.EnsureSuccessStatusCode();

                string result = await response.Content.ReadAsStringAsync();
                // An empty body gives a new UserDto rather than null.
                return !string.IsNullOrEmpty(result) ? DeserializeJson<UserDto>(result) : new UserDto();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<CountDto> GetCountsAsync(int orgId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/organizations/{orgId}/counts", cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                // An empty body gives a new CountDto, so callers always receive an object.
                return !string.IsNullOrEmpty(result) ? DeserializeJson<CountDto>(result) : new CountDto();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<int> GetOrganizationSupplierCount(CancellationToken cancellationToken, DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // Each bound is sent as year-month-day text. A missing bound becomes an empty
                // value, so with neither date the query is "fromDate=&toDate=".
                string startDate = fromDate.HasValue ? fromDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                string endDate = toDate.HasValue ? toDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                // nameof supplies the parameter names "fromDate" and "toDate" as the query keys,
                // so renaming either parameter changes the request.
                string uri = $"portal/organizations/supplierCount?{nameof(fromDate)}={startDate}&{nameof(toDate)}={endDate}";
                var response = await client.GetAsync(uri, cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                return !string.IsNullOrEmpty(result) ? DeserializeJson<int>(result) : 0;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Same endpoint, status handling and empty-body handling as the GetOrganizationsAsync in
        /// MessagesService, but the query is built from OrganizationDtoCriteriaNew. Null criteria
        /// again leaves a bare trailing question mark.
        /// </summary>
        public async Task<List<ViewOrganizationDto>> GetOrganizationsAsync(OrganizationDtoCriteriaNew? criteria, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                string uri = string.Empty;

                if (criteria != null)
                {
                    uri = ToQueryString(criteria);

                }

                var response = await client.GetAsync($"portal/organizations?{uri}", cancellationToken);

                response.EnsureSuccessStatusCode();

                string result = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(result) ? DeserializeJson<List<ViewOrganizationDto>>(result) : new List<ViewOrganizationDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<ServiceDto>> GetServicesAsync(int orgId, CancellationToken cancellationToken, int? serviceId = null, bool? includeRoles = null)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                string uri = string.Empty;

                // The query is built only when at least one of the two filters is set. With both
                // null, the path ends in "services?" with nothing after it.
                if (serviceId != null || includeRoles != null)
                {
                    // An anonymous object serves as the criteria for ToQueryString. The same
                    // helper is used for the typed criteria classes.
                    var criteria = new { serviceId, includeRoles = includeRoles };
                    uri = ToQueryString(criteria);
                }

                var response = await client.GetAsync($"portal/organizations/{orgId}/services?{uri}", cancellationToken);
                response.EnsureSuccessStatusCode();

                string result = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(result) ? DeserializeJson<List<ServiceDto>>(result) : new List<ServiceDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<CoreRoleDto>> GetRolesAsync(int orgId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/organizations/{orgId}/roles", cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                // An empty body gives an empty role list instead of null.
                return !string.IsNullOrEmpty(result) ? DeserializeJson<List<CoreRoleDto>>(result) : new List<CoreRoleDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<CategoryDto>> GetHospitalCategoriesAsync(int orgId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/organizations/{orgId}/hospital-categories", cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                // An empty body gives an empty category list.
                return !string.IsNullOrEmpty(result) ? DeserializeJson<List<CategoryDto>>(result) : new List<CategoryDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<CategoryDto>> GetCpvCategoriesAsync(int orgId, CancellationToken cancellationToken, string? groupId = null)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                string uri = string.Empty;

                // The group filter is added only for a non-empty groupId. Null and the empty
                // string both send the request without it.
                if (!string.IsNullOrEmpty(groupId))
                {
                    var criteria = new { groupId };
                    uri = ToQueryString(criteria);
                }

                var response = await client.GetAsync($"portal/organizations/{orgId}/cpv-categories?{uri}", cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                return !string.IsNullOrEmpty(result) ? DeserializeJson<List<CategoryDto>>(result) : new List<CategoryDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<ViewOrganizationDto> GetViewOrganizationById(int orgId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The same ViewOrganization endpoint that GetAdminByCustomerCodeAsync calls in its
                // second step, here with the organization id given directly.
                var response = await client.GetAsync($"portal/organizations/ViewOrganization/{orgId}", cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                return !string.IsNullOrEmpty(result) ? DeserializeJson<ViewOrganizationDto>(result) : new ViewOrganizationDto();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> AlreadyRegisteredOrganizationCheck(string invitationId)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                // Takes no cancellation token. invitationId is placed in the path unescaped, and
                // an empty body counts as false.
                var response = await client.GetAsync($"portal/noname/organizations/already-registered/{invitationId}");
                response.EnsureSuccessStatusCode();

                string result = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(result) ? DeserializeJson<bool>(result) : false;

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> UpdateOrganizationAsync(int orgId, PatchOrganizationDto updateOrganization, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // Sends the patch DTO as a JSON body. There is no EnsureSuccessStatusCode, so an
                // error status returns false and does not throw.
                var response = await client.PatchAsJsonAsync($"portal/organizations/{orgId}", updateOrganization, cancellationToken);

                if (response.IsSuccessStatusCode)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> SetActiveStatusAsync(SetOrganizationsStatusDto updateActiveDto, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // Sends the status DTO as JSON to a fixed path with no organization id in the URL.
                // The result is the success flag.
                var response = await client.PatchAsJsonAsync($"portal/organizations/status/set", updateActiveDto, cancellationToken);

                if (response.IsSuccessStatusCode)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> DeleteOrganizationAsync(int orgId, CancellationToken cancellationToken)
        {

            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // An error status such as not-found returns false. Only transport failures or
                // cancellation reach the catch.
                var response = await client.DeleteAsync($"portal/organizations/{orgId}", cancellationToken);

                if (response.IsSuccessStatusCode)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> InviteOrganizations(InviteOrganizationsDto inviteDto, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The request content is built by the inherited SerializeBody helper and sent with
                // PostAsync, unlike the other writes here, which use PatchAsJsonAsync or
                // PostAsJsonAsync.
                var data = SerializeBody(inviteDto);
                var response = await client.PostAsync("portal/organizations/invite-supplier", data, cancellationToken);

                if (response.IsSuccessStatusCode)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<Stream> ExportOrganizationsAsync(ExportOrganizationsDtoCriteria organizationsDto, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");

                // POSTs the export criteria through the "public" client and hands back the
                // response stream. The caller must read and dispose it.
                var response = await client.PostAsJsonAsync("portal/noname/organizations/excel/organizations", organizationsDto, cancellationToken);
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsStreamAsync();
            }
            catch (Exception ex)
            {
                // Any exception, including an error status from EnsureSuccessStatusCode, is
                // rethrown as a plain Exception with the original kept as InnerException.
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
