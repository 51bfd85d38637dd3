/*
 * Wraps the portal's CPV category HTTP endpoints as typed async calls. Each method takes a named
 * client from the injected factory, sends one request, and turns the JSON body into DTO lists
 * through the base class's DeserializeJson. Routes under portal/noname go through the "public"
 * client and the rest through "GatewayClient". The read methods share one pattern: a non-success
 * status makes EnsureSuccessStatusCode throw, an empty body yields an empty list, and every
 * exception, cancellation included, is rethrown as a plain Exception carrying the original as
 * InnerException. The delete call reports the status as a bool instead.
 */
using VeldaBex.PortalService.Dtos;
using SDK.Interfaces.Cpv;
using System.Net.Http.Json;
using SDK.Services.Common;

namespace SDK.Services.Cpv
{
    public class CpvService : CommonServiceBase, ICpvService
    {
        /// <summary>
        /// A new named client is requested from this factory on each call and disposed when the
        /// method ends through the using declaration.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;

        public CpvService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        /// <summary>
        /// partyId is sent as organizationId, and a null langCode is interpolated as nothing,
        /// giving a bare languageCode= parameter.
        /// </summary>
        public async Task<List<CustomerCPVCategoryDto>> GetSelectedCpvCategoriesByPartyId(int partyId, string? langCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                var response = await client.GetAsync($"portal/noname/CPVCategories/selected-cpvcategories/?organizationId={partyId}&languageCode={langCode}", cancellationToken);
                // Any non-2xx status throws HttpRequestException here, which the catch below
                // wraps, so a failed request never comes back as an empty list.
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();

                // A blank body is treated as no categories rather than handed to the deserializer.
                if (!string.IsNullOrEmpty(json))
                {
                    // ToList copies the deserialized list into a new list before returning.
                    var selectedCpvCategories = DeserializeJson<List<CustomerCPVCategoryDto>>(json).ToList();
                    return selectedCpvCategories;
                }
                else
                {
                    return new List<CustomerCPVCategoryDto>();
                }
            }
            catch (Exception ex)
            {
                // Callers see only this generic message, and the HTTP, cancellation or JSON error
                // sits in InnerException, so a catch for OperationCanceledException alone will not
                // match.
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Same flow as GetSelectedCpvCategoriesByPartyId, differing only in the
        /// selectedOld-cpvcategories route segment.
        /// </summary>
        public async Task<List<CustomerCPVCategoryDto>> GetSelectedOldCpvCategoriesByPartyId(int partyId, string? langCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                var response = await client.GetAsync($"portal/noname/CPVCategories/selectedOld-cpvcategories/?organizationId={partyId}&languageCode={langCode}", cancellationToken);
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(json))
                {
                    var selectedCpvCategories = DeserializeJson<List<CustomerCPVCategoryDto>>(json).ToList();
                    return selectedCpvCategories;
                }
                else
                {
                    return new List<CustomerCPVCategoryDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Uses the same CPVCategories/customer segment as GetMasterCPVCategories, but sends it
        /// through GatewayClient without the noname prefix rather than through the public client.
        /// </summary>
        public async Task<List<CustomerCPVCategoryDto>> GetCustomerCPVCategories(string? languageCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/CPVCategories/customer?languageCode={languageCode}", cancellationToken);
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(json))
                {
                    var customerCpvCategories = DeserializeJson<List<CustomerCPVCategoryDto>>(json).ToList();
                    return customerCpvCategories;
                }
                else
                {
                    return new List<CustomerCPVCategoryDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Public client and noname route; otherwise the same request and empty-body handling as
        /// GetCustomerCPVCategories.
        /// </summary>
        public async Task<List<CustomerCPVCategoryDto>> GetMasterCPVCategories(string? language, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                var response = await client.GetAsync($"portal/noname/CPVCategories/customer?languageCode={language}", cancellationToken);
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(json))
                {
                    var masterCPVCategories = DeserializeJson<List<CustomerCPVCategoryDto>>(json).ToList();
                    return masterCPVCategories;
                }
                else
                {
                    return new List<CustomerCPVCategoryDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Returns only category names as strings, not DTOs, for a search text.
        /// </summary>
        public async Task<List<string>> GetMasterCateroriesBySearch(string searchString, string languageCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                // Only searchString is percent-encoded, with null treated as empty, so "a&b" is
                // sent as a%26b and cannot split the query; languageCode is inserted as given.
                var response = await client.GetAsync($"portal/noname/CPVCategories/get-master-categories-search?searchString={Uri.EscapeDataString(searchString ?? "")}&languageCode={languageCode}", cancellationToken);
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(json))
                {
                    var masterCPVCategoryNames = DeserializeJson<List<string>>(json).ToList();
                    return masterCPVCategoryNames;
                }
                else
                {
                    return new List<string>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// A null rowLevel is interpolated as nothing, sending an empty rowLevel= parameter.
        /// </summary>
        public async Task<List<CustomerCPVCategoryDto>> GetCPVCategories(string CpvCode,
            string language, int? rowLevel, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                var response = await client.GetAsync($"portal/noname/CPVCategories/customer/categories?CpvCode={CpvCode}&languageCode={language}&rowLevel={rowLevel}", cancellationToken);
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(json))
                {
                    var cpvCategories = DeserializeJson<List<CustomerCPVCategoryDto>>(json).ToList();
                    return cpvCategories;
                }
                else
                {
                    return new List<CustomerCPVCategoryDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Reads per-master-category registration counts for one party through GatewayClient.
        /// </summary>
        public async Task<List<MasterCPVCategoryRegistrationCountDto>> GetMasterCategoryRegistrationCounts(int partyId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/CPVCategories/customer/count?partyId={partyId}", cancellationToken);

                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(json))
                {
                    var masterCategoryRegistrations = DeserializeJson<List<MasterCPVCategoryRegistrationCountDto>>(json).ToList();
                    return masterCategoryRegistrations;
                }
                else
                {
                    return new List<MasterCPVCategoryRegistrationCountDto>();
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Posts the update DTO as a JSON body to the public route and returns the registration
        /// records from the response.
        /// </summary>
        public async Task<List<SupplierCpvCategoriesRegistrationDto>> CreateSupplierCPVCategoryRegistration(UpdateCustomerCPVCategoryDto updateCustomerCPVCategoryDto, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                var response = await client.PostAsJsonAsync($"portal/noname/CPVCategories", updateCustomerCPVCategoryDto, cancellationToken);
                // A non-2xx status throws here and surfaces to the caller as the wrapped
                // Exception.
                response.EnsureSuccessStatusCode();

                if (response.IsSuccessStatusCode)
                {
                    var supplierCpvCategoriesRegistrationJson = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(supplierCpvCategoriesRegistrationJson))
                    {
                        // Returned as deserialized, without the ToList copy the read methods make.
                        var supplierCpvCategoriesRegistrationDto = DeserializeJson<List<SupplierCpvCategoriesRegistrationDto>>(supplierCpvCategoriesRegistrationJson);
                        return supplierCpvCategoriesRegistrationDto;
                    }
                    else
                    {
                        return new List<SupplierCpvCategoriesRegistrationDto>();
                    }
                }
                else
                {
                    return new List<SupplierCpvCategoriesRegistrationDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// The Guid is formatted by its default ToString, the hyphenated 36-character form, and
        /// sent with the organization id as query parameters.
        /// </summary>
        public async Task<bool> DeleteSupplierCPVCategoryRegistration(Guid CategoryCPVCode, int organizationId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.DeleteAsync($"portal/CPVCategories?CategoryCPVCode={CategoryCPVCode}&organizationId={organizationId}", cancellationToken);

                // Unlike the other methods, a non-success status comes back as false rather than
                // an exception; only transport, cancellation or other thrown errors reach the
                // catch.
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
