/*
 * Calls portal company-profile endpoints over named HTTP clients to assign a profile to an
 * organization, delete profiles, list profiles, requirements and localizations, set requirements
 * and upsert a profile. Each method creates a client, sends one request, reads the body as a
 * string and deserializes it with the shared DeserializeJson helper. There are two response
 * styles: some methods throw on a non-success status through EnsureSuccessStatusCode, while others
 * return a default value (0, false or a new empty DTO). In every method, any exception, including
 * one thrown for a status, is rethrown as a general Exception that holds the original as its inner
 * exception.
 */
using VeldaBex.PortalService.Dtos;
using SDK.Interfaces.CompanyProfiles;
using SDK.Services.Common;
using System.Net.Http.Json;

namespace SDK.Services.CompanyProfiles
{
    public class CompanyProfilesService : CommonServiceBase, ICompanyProfilesService
    {
        /// <summary>
        /// A client is created for each call and disposed at the end of that method.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;

        public CompanyProfilesService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        public async Task<int> AssignProfileToOrganizationAsync(AssignProfileToOrganizationDto assignProfileToOrganizationDto)
        {
            try
            {
                // The assign and list-by-customer calls use the "public" client and a noname path;
                // the rest use "GatewayClient".
                using var client = _clientFactory.CreateClient("public");
                var response = await client.PostAsJsonAsync("portal/noname/companyprofiles/AssignProfileToOrganization", assignProfileToOrganizationDto);
                // A failed status returns 0 instead of throwing, so 0 stands for both an error
                // response and an empty body.
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(json))
                    {
                        return DeserializeJson<int>(json);
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Returns ValueTask, unlike the other methods; the bool is whatever the server's body
        /// deserializes to.
        /// </summary>
        public async ValueTask<bool> DeleteAsync(Guid companyProfileCode)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // There is no fallback here: a failed delete throws and comes back wrapped, and an
                // empty body also makes DeserializeJson throw.
                var response = await client.DeleteAsync($"portal/companyprofiles/delete/{companyProfileCode}");
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                return DeserializeJson<bool>(json);
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// customerCode is a Guid and is formatted into the path in its default form.
        /// </summary>
        public async Task<List<CompanyProfileDto>> GetCompanyProfilesByCustomerCode(Guid customerCode, string? selectedLanguage)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");
                var url = $"portal/noname/companyprofiles/GetByCustomerCode/{customerCode}";

                // The query parameter is added only for a non-empty language, and it is appended
                // without escaping.
                if (!string.IsNullOrEmpty(selectedLanguage))
                {
                    url += $"?selectedLanguage={selectedLanguage}";
                }

                var response = await client.GetAsync(url);
                response.EnsureSuccessStatusCode();

                var content = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(content))
                {
                    return DeserializeJson<List<CompanyProfileDto>>(content).ToList();
                }
                
                return new List<CompanyProfileDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<OrganizationsRequirementDto>> GetOrganizationRequirementsAsync(string? languageCode = null)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // languageCode is appended as a path segment; null concatenates as an empty
                // string, which leaves the request at GetRequirements/ with a trailing slash.
                var response = await client.GetAsync("portal/companyprofiles/GetRequirements/" + languageCode);
                response.EnsureSuccessStatusCode();

                var content = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(content))
                {
                    return DeserializeJson<List<OrganizationsRequirementDto>>(content).ToList();
                }
                else
                {
                    return new List<OrganizationsRequirementDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<CompanyProfileLocalizationDto>> GetProfileLocalizations(string selectedLanguagecode)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The code goes into the query string unescaped.
                var response = await client.GetAsync("portal/companyprofiles/localizations?languageCode=" + selectedLanguagecode);
                response.EnsureSuccessStatusCode();

                var content = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(content))
                {
                    return DeserializeJson<List<CompanyProfileLocalizationDto>>(content).ToList();
                }
                else
                {
                    return new List<CompanyProfileLocalizationDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> SetProfileRequirementsAsync(List<ProfileRequirementDto> profileRequirementDtolist, string profileCode)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // new Guid throws FormatException when profileCode is not a GUID string, and that
                // is wrapped like any other failure; a valid string is re-rendered in its default
                // lowercase hyphenated form.
                var response = await client.PostAsJsonAsync($"portal/companyprofiles/SetProfileRequirements/{new Guid(profileCode)}", profileRequirementDtolist);
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    // An empty body and a failed status both give false, the same result as a
                    // server-reported false.
                    return !string.IsNullOrEmpty(json) ? DeserializeJson<bool>(json) : false;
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

        public async Task<CompanyProfileDto> UpsertCompanyProfilesAsync(CompanyProfileDto companyProfileDto)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.PostAsJsonAsync("portal/companyprofiles/upsert", companyProfileDto);
                // On a failed status or an empty body, the caller gets a new default
                // CompanyProfileDto rather than null or an exception.
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(json))
                    {
                        return DeserializeJson<CompanyProfileDto>(json);
                    }
                    return new CompanyProfileDto();
                }
                else
                {
                    return new CompanyProfileDto();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
