/*
 * Wraps the portal gateway's supplier-registry endpoints: creating and updating registries and
 * supplier registrations, listing registries, registrations, localizations and attachments,
 * counting, and saving or deleting attachments. Each method creates a named "GatewayClient" from
 * the injected factory, sends one HTTP request with a JSON body or query string, reads the body as
 * a string and converts it through DeserializeJson from CommonServiceBase. Every method except
 * DeleteRegistryAttachment calls EnsureSuccessStatusCode, so a non-success status throws. Any
 * exception is rethrown as a plain Exception that keeps the original as its inner exception. Calls
 * share no state besides the factory, so they can run in any order.
 */
using VeldaBex.PortalService.Dtos;
using SDK.Interfaces.SupplierRegistries;
using SDK.Services.Common;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http.Json;

namespace SDK.Services.SupplierRegistries
{
    public class SupplierRegistriesService : CommonServiceBase, ISupplierRegistriesService
    {
        /// <summary>
        /// Holds only the factory; each method creates its own client and disposes it through the
        /// using declaration when the method returns.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;
        public SupplierRegistriesService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        /// <summary>
        /// Sends the whole list in one POST and returns the list parsed from the response body, not
        /// the list passed in.
        /// </summary>
        public async Task<List<SupplierRegistriesRegistrationDto>?> CreateSupplierRegistration(List<SupplierRegistriesRegistrationDto> registrationDto)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.PostAsJsonAsync("portal/SupplierRegistries/create-supplierRegistrations", registrationDto);
                // A non-success status throws HttpRequestException here, which the catch below
                // wraps, so the branch that follows runs only with a success status.
                response.EnsureSuccessStatusCode();
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return DeserializeJson<List<SupplierRegistriesRegistrationDto>>(responseContent);
                }
                else return new List<SupplierRegistriesRegistrationDto>();
            }
            catch (Exception exc)
            {
                // The same message is used in every method, so the inner exception is what tells a
                // network failure, a failing status or a parse error apart.
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        /// <summary>
        /// Creates one registry by POST to the base route and returns the registry parsed from the
        /// response, which may carry values the caller did not send.
        /// </summary>
        public async Task<SupplierRegistryDto?> CreateSupplierRegistry(SupplierRegistryDto registryDto)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.PostAsJsonAsync("portal/SupplierRegistries", registryDto);
                response.EnsureSuccessStatusCode();
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return DeserializeJson<SupplierRegistryDto>(responseContent); 
                }
                else return new SupplierRegistryDto();
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        /// <summary>
        /// Unlike the other methods, a failing status does not throw here: the method returns
        /// false. Only errors raised while sending, such as a connection failure, reach the catch
        /// and are wrapped.
        /// </summary>
        public async Task<bool> DeleteRegistryAttachment(int Attachementid)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The id is an int, so it can be put into the query string without escaping, e.g.
                // 42 gives "registryAttachments?attachementid=42".
                var response = await client.DeleteAsync($"portal/SupplierRegistries/registryAttachments?attachementid={Attachementid}");
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        /// <summary>
        /// A null code interpolates as an empty string, so the request is sent with
        /// "supplierRegistryCode=" and no value. A non-null Guid is written in its default
        /// hyphenated form.
        /// </summary>
        public async Task<List<SupplierRegistriesRegistrationDto>?> GetRegisteredOrganizations(Guid? supplierRegistryCode)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/SupplierRegistries/registrations?supplierRegistryCode={supplierRegistryCode}");
                response.EnsureSuccessStatusCode();
                var responseContent = await response.Content.ReadAsStringAsync();

                // An empty body yields an empty list instead of being passed to the deserializer.
                if (!string.IsNullOrEmpty(responseContent))
                {
                    return DeserializeJson<List<SupplierRegistriesRegistrationDto>>(responseContent).ToList();
                }
                return new List<SupplierRegistriesRegistrationDto>();
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        /// <summary>
        /// Uses the same route as DeleteRegistryAttachment, told apart by the GET method and the
        /// supplierRegistryCode query key. A null code is sent as an empty value, as in
        /// GetRegisteredOrganizations.
        /// </summary>
        public async Task<List<CustomersAttachmentDto>?> GetRegistryAttachments(Guid? supplierRegistryCode)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/SupplierRegistries/registryAttachments?supplierRegistryCode={supplierRegistryCode}");
                response.EnsureSuccessStatusCode();
                var responseContent = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(responseContent))
                {
                    return DeserializeJson<List<CustomersAttachmentDto>>(responseContent).ToList();
                }
                return new List<CustomersAttachmentDto>();
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        /// <summary>
        /// Uses POST so the list of codes can travel as a JSON array in the body. The result is
        /// keyed by registry code, and an empty body gives an empty dictionary.
        /// </summary>
        public async Task<Dictionary<Guid, SupplierRegistryCountsDto>?> GetRegistryCounts(List<Guid> supplierRegistryCodes)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.PostAsJsonAsync("portal/SupplierRegistries/supplierregistrycounts" , supplierRegistryCodes);
                response.EnsureSuccessStatusCode();
                var responseContent = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(responseContent))
                {
                    return DeserializeJson<Dictionary<Guid, SupplierRegistryCountsDto>>(responseContent);
                }
                return new Dictionary<Guid, SupplierRegistryCountsDto>();
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        /// <summary>
        /// Sends no parameters, so the route alone selects the registrations that are returned.
        /// </summary>
        public async Task<List<SupplierRegistryDto>?> GetSupplierRegistrations()
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/SupplierRegistries/supplier-current-registrations");
                response.EnsureSuccessStatusCode();
                var responseContent = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(responseContent))
                {
                    return DeserializeJson<List<SupplierRegistryDto>>(responseContent).ToList();
                }
                return new List<SupplierRegistryDto>();
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        public async Task<List<SupplierRegistryDto>?> GetSupplierRegistries( string selectedLanguage)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The language is appended as is without URL encoding, so it must already be safe
                // in a query string. For example "en" gives
                // "SupplierRegistries?selectedLanguage=en", while a null string yields
                // "selectedLanguage=" with no value.
                var response = await client.GetAsync($"portal/SupplierRegistries?selectedLanguage=" + selectedLanguage);
                response.EnsureSuccessStatusCode();
                var responseContent = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(responseContent))
                {
                    return DeserializeJson<List<SupplierRegistryDto>>(responseContent);
                }
                return new List<SupplierRegistryDto>();
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        public async Task<List<SupplierRegistryLocalizationDto>?> GetSuppliersRegistriesLocalization(string selectedLanguge)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The query key is spelled "selectedLanguge", and the value is appended without
                // encoding as in GetSupplierRegistries. Renaming the key changes the parameter the
                // request carries.
                var response = await client.GetAsync($"portal/SupplierRegistries/getlocalizations?selectedLanguge=" + selectedLanguge);
                response.EnsureSuccessStatusCode();
                var responseContent = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(responseContent))
                {
                    return DeserializeJson<List<SupplierRegistryLocalizationDto>>(responseContent);
                }
                return new List<SupplierRegistryLocalizationDto>();
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        /// <summary>
        /// Posts all files in one request and returns the list parsed from the response body.
        /// </summary>
        public async Task<List<CustomersAttachmentDto>?> SaveSupplierRegistryAttachments(List<CustomersAttachmentDto> files)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.PostAsJsonAsync("portal/SupplierRegistries/save-Supplier-registry-attachments", files);
                response.EnsureSuccessStatusCode();
                var responseContent = await response.Content.ReadAsStringAsync();
                if (response.IsSuccessStatusCode)
                {
                    return DeserializeJson<List<CustomersAttachmentDto>>(responseContent);
                }
                else return new List<CustomersAttachmentDto>();
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }

        }

        /// <summary>
        /// Uses PUT on the same route that CreateSupplierRegistry POSTs to. It returns true on
        /// success, but a failing status throws a wrapped exception instead of returning false.
        /// </summary>
        public async Task<bool> UpdateSupplierRegistry(SupplierRegistryDto registryDto)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // No response body is read, so nothing the server returns from the update reaches
                // the caller.
                var response = await client.PutAsJsonAsync("portal/SupplierRegistries", registryDto);
                response.EnsureSuccessStatusCode();

                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                return false;
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }

        /// <summary>
        /// Updates a registration with POST, not PUT, to the "supplierRegistration" route, and
        /// returns the registration parsed from the response.
        /// </summary>
        public async Task<SupplierRegistriesRegistrationDto?> UpdatSupplierRegistration(SupplierRegistriesRegistrationDto registryDto)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.PostAsJsonAsync("portal/SupplierRegistries/supplierRegistration", registryDto);
                response.EnsureSuccessStatusCode();

                var responseContent = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    return DeserializeJson<SupplierRegistriesRegistrationDto>(responseContent);
                }
                // Returns null rather than an empty object, unlike the list-returning methods, so
                // callers must check for null.
                return null;
            }
            catch (Exception exc)
            {
                throw new Exception("An error occurred while fetching data.", exc);
            }
        }
    }
}
