/*
 * Wraps portal HTTP endpoints for reference data (countries, VAT countries, timezones, currencies,
 * party types, services, configuration, CPV groups and trees, languages), info news, terms and
 * conditions, and user consents. Every method creates a named client from the injected factory,
 * builds a relative URL, and sends one request. Where a criteria object is given, the URL gets a
 * query string from the inherited ToQueryString. Successful bodies go through DeserializeJson, and
 * most methods substitute an empty or default value when the body is empty. Language lookups first
 * consult the injected language service and skip HTTP when it already holds customer languages.
 * Every exception is rethrown wrapped in a plain Exception carrying the original as
 * InnerException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using VeldaBex.Common.Utilities;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using Microsoft.Extensions.Logging;
using SDK.Interfaces.Language;
using SDK.Interfaces.Settings;
using SDK.Services.Common;

namespace SDK.Services.Settings;

public class SettingsService : CommonServiceBase, ISettingsService
{
    /// <summary>
    /// Source of new named clients per call. Both "public" and "GatewayClient" names are requested
    /// from it, so both must be registered.
    /// </summary>
    private readonly IHttpClientFactory _clientFactory;
    /// <summary>
    /// Read only by GetLanguagesAsync, as a source of already loaded customer languages.
    /// </summary>
    private readonly ILanguageService _languageService;
  
        
    public SettingsService(IHttpClientFactory clientFactory, ILanguageService languageService)
    {
        _clientFactory = clientFactory;
        _languageService = languageService;
    }

    #region info News Methods
    /// <summary>
    /// The default termCode of -1 is still sent, giving "termCode=-1" in the query. Callers that
    /// omit it do not get an unfiltered URL.
    /// </summary>
    public async Task<List<InfoNewAdminDto>?> GetInfoPublicNewsAsync(CancellationToken cancellationToken,int termCode = -1)
    {
        try
        {
            // Every call on the "public" client in this class targets a "portal/noname/..." path.
            // The "GatewayClient" calls use both noname and plain portal paths.
            using var client = _clientFactory.CreateClient("public");
            HttpResponseMessage response =
                await client.GetAsync($"portal/noname/infonews/publicNews?termCode={termCode}", cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            // An empty 2xx body becomes an empty list, so the null result can only come from
            // DeserializeJson.
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<InfoNewAdminDto>?>(responseBody) : new();
        }
        catch (Exception e)
        {
            // The wrap also catches OperationCanceledException and HttpRequestException from
            // EnsureSuccessStatusCode, so callers see one exception type for every failure.
            throw new Exception("An error occurred while fetching data.", e);
        }
    }

    public async Task<List<InfoNewAdminDto>?> GetTermsAndConditionsAsync(CancellationToken cancellationToken,int termCode = -1)
    {
        try
        {
            
            using var client = _clientFactory.CreateClient("public");
            // The value passed as termCode is sent under the query name termType. For example,
            // termCode 3 produces "termsandconditions?termType=3".
            string url = $"portal/noname/infonews/termsandconditions?termType={termCode}";
            HttpResponseMessage response =
                await client.GetAsync(url, cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<InfoNewAdminDto>?>(responseBody) : new();
        }
        catch (Exception e)
        {
            throw new Exception("An error occurred while fetching data.", e);
        }
    }

    public async Task<List<InfoNewAdminDto>?> GetInfoNewsAsync(CancellationToken cancellationToken)
    {
        try
        {
            // Unlike the public news call above, this listing uses the gateway client and sends no
            // term filter.
            using var client = _clientFactory.CreateClient("GatewayClient");
            HttpResponseMessage response = await client.GetAsync("portal/infonews", cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<InfoNewAdminDto>?>(responseBody) : new();
       }
        catch (Exception e)
        {
            throw new Exception("An error occurred while fetching data.", e);
        }
    }

    #endregion

    #region Countries Methods
    /// <summary>
    /// Get a list of all countries.
    /// </summary>
    /// <returns>List of countries</returns>
    public async Task<List<CountryDto>?> GetCountriesAsync(CountryDtoCriteria criteria, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("public");
            // The query starts empty so that a null criteria still yields a valid URL.
            // "portal/noname/settings/countries?" is then sent with nothing after the question
            // mark.
            string query = string.Empty;
            if (criteria != null)
            {
                query = ToQueryString(criteria);
            }
            // The "?" is always appended, and ToQueryString supplies only the part after it.
            HttpResponseMessage response = await client.GetAsync($"portal/noname/settings/countries?{query}", cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<CountryDto>?>(responseBody) : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }

    }

    #endregion

    #region VatCountries Methods
    /// <summary>
    /// Get a list of all Vat Countries. (EU countries)
    /// </summary>
    /// <returns>List of Vat countries</returns>
    public async Task<List<VatCountryDto>?> GetVatCountriesAsync(VatCountryDtoCriteria criteria, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("public");
            var query = string.Empty;
            if (criteria != null)
            {
                query = ToQueryString(criteria);
            }
            // Same criteria-to-query pattern as countries, but built by concatenation; the
            // resulting URL has the same form.
            HttpResponseMessage response = await client.GetAsync("portal/noname/settings/vat-countries?" + query, cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<VatCountryDto>?>(responseBody) : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex);
        }

    }

    #endregion

    #region Timezone Methods
    /// <summary>
    /// Get a list of all Timezones sorted by timezone.
    /// </summary>
    /// <returns>List of timezones</returns>
    public async Task<List<TimezoneDto>?> GetTimezoneAsync(TimezoneDtoCriteria criteria, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("public");
            var query = string.Empty;
            if (criteria != null)
            {
                query = ToQueryString(criteria);
            }
            // A null criteria sends "portal/noname/settings/timezones?" with an empty query, the
            // same as the other criteria-based lookups.
            HttpResponseMessage response = await client.GetAsync("portal/noname/settings/timezones?"+query, cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<TimezoneDto>?>(responseBody) : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }

    }

    #endregion

    #region Currency Methods
    /// <summary>
    /// Get a list of all currency.
    /// </summary>
    /// <returns>List of currency</returns>
    public async Task<List<CurrencyDto>?> GetCurrencyAsync(CurrencyDtoCriteria criteria, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("public");
            var query = string.Empty;
            if (criteria != null)
            {
                query = ToQueryString(criteria);
            }
            HttpResponseMessage response = await client.GetAsync("portal/noname/settings/currencies?"+ query, cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<CurrencyDto>?>(responseBody) : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }

    }

    #endregion

    #region Party type Methods
    /// <summary>
    /// Get a list of all party types.
    /// </summary>
    /// <returns>List of party types</returns>
    public async Task<List<PartyTypeDto>?> GetPartyTypeAsync(PartyTypeDtoCriteria criteria, CancellationToken cancellationToken)
    {
        try
        {
            // Party types and services go through the gateway client, while countries, VAT
            // countries, timezones and currencies use the public client.
            using var client = _clientFactory.CreateClient("GatewayClient");
            var query = string.Empty;
            if (criteria != null)
            {
                query = ToQueryString(criteria);
            }
            HttpResponseMessage response = await client.GetAsync("portal/settings/party-types?"+ query, cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<PartyTypeDto>?>(responseBody) : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }

    }

    #endregion

    #region SimpleService Methods
    /// <summary>
    /// Get a list of all services.
    /// </summary>
    /// <returns>List of services</returns>
    public async Task<List<SimpleServiceDto>?> GetServicesAsync(ServiceDtoCriteria criteria, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            var query = string.Empty;
            if (criteria != null)
            {
                query = ToQueryString(criteria);
            }
            // Built the same way as party types; only the endpoint and result type differ.
            HttpResponseMessage response = await client.GetAsync("portal/settings/services?"+query, cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<SimpleServiceDto>?>(responseBody) : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }

    }

    #endregion

    #region System configuration Methods
    public async Task<ConfigDto?> GetConfigurationsAsync(CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            HttpResponseMessage response = await client.GetAsync("portal/settings/config", cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            // An empty body yields a new ConfigDto rather than null, so callers get a default
            // object when the server returns nothing.
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<ConfigDto?>(responseBody) : new ConfigDto();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }

    }

    #endregion

    #region CPV groups and levels methods
    public async Task<List<CpvCategoryGroupDto>?> GetAllCpvGategoriesGroupsAsync(CancellationToken cancellationToken)
    {
        try
        {
            // Takes no criteria and no query string; the whole group list comes back in one
            // request.
            using var client = _clientFactory.CreateClient("public");
            HttpResponseMessage response = await client.GetAsync("portal/noname/settings/cpv-category-groups", cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<CpvCategoryGroupDto>?>(responseBody) : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }

    }
    #endregion

    #region All Language Methods

    /// <summary>
    /// Get a list of all languages.
    /// </summary>
    /// <returns>List of languages</returns>
    public async Task<List<LanguageDto>?> GetLanguagesAsync(LanguageDtoCriteria criteria, CancellationToken cancellationToken)
    {
        // A non-empty CustomerLanguages list is returned as is, and criteria is ignored in that
        // case. Only a null or empty list leads to the HTTP request below.
        if (_languageService.CustomerLanguages != null && _languageService.CustomerLanguages.Any())
        {
            // The service's own list instance is returned, so changes a caller makes to the result
            // affect CustomerLanguages as well.
            return _languageService.CustomerLanguages;
        }
        
        try
        {
            using var client = _clientFactory.CreateClient("public");
            var query = string.Empty;
            if (criteria != null)
            {
                query = ToQueryString(criteria);
            }
            // On the fallback path the criteria filters the request; a null criteria sends an
            // empty query after "?".
            HttpResponseMessage response = await client.GetAsync("portal/noname/settings/languages?" + query, cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<LanguageDto>?>(responseBody) : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex);
        }

    }
    #endregion

    #region All CPV Categories

    public async Task<List<CategoryDto>?> GetAllCpvCategoriesTreeAsync(CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("public");
            // Returns the categories as a tree from one request, while the groups come from the
            // separate cpv-category-groups endpoint above.
            HttpResponseMessage response = await client.GetAsync("portal/noname/settings/cpv-categories-tree", cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<List<CategoryDto>?>(responseBody) : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }

    }
    #endregion
    #region Backoffice info news Methods
    
    public async Task<bool> DeleteInfoNew(int infoNewId)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            // No cancellation token is accepted or passed, so this delete cannot be cancelled by
            // the caller. The id is part of the path.
            HttpResponseMessage response = await client.DeleteAsync($"portal/noname/infonews/{infoNewId}");
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();
            // Here the body is deserialized as bool without an empty-body check, unlike
            // UpdateInfoNew. An empty body is handled by whatever DeserializeJson does with it.
            return DeserializeJson<bool>(responseBody);
        }
        catch (Exception e)
        {
            throw new Exception("An error occurred while fetching data.", e);
        }
    }

    public async Task<bool> UpdateInfoNew(InfoNewAdminDto infoNew, CancellationToken cancellationToken)
    {
        try
        {
            
            using var client = _clientFactory.CreateClient("GatewayClient");
          
            // The body is produced by the inherited SerializeBody, not by PutAsJsonAsync, so its
            // encoding follows that helper.
            var content = SerializeBody(infoNew);
            HttpResponseMessage response = await client.PutAsync("portal/noname/infonews", content, cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody =  await response.Content.ReadAsStringAsync();
            // An empty 2xx body is reported as false, the same result a server-side "not updated"
            // reply would give.
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<bool>(responseBody) : false;
        }
        catch (Exception e)
        {
            throw new Exception("An error occurred while fetching data.", e);
        }
    }
    
    public async Task<int> CreateInfoNew(InfoNewAdminDto  infoNew)
    {
        try
        {
            
            using var client = _clientFactory.CreateClient("GatewayClient");
          
            var content = SerializeBody(infoNew);
            // Posts to "portal/infonews" on the gateway client, while update and delete use the
            // "portal/noname/infonews" path.
            HttpResponseMessage response = await client.PostAsync("portal/infonews", content);
            response.EnsureSuccessStatusCode();
            string responseBody =  await response.Content.ReadAsStringAsync();
            // An empty body returns 0. Callers cannot tell that from a server that actually
            // replied with 0.
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<int>(responseBody) : 0;
        }
        catch (Exception e)
        {
            throw new Exception("An error occurred while fetching data.", e);
        }
    }
    public async Task<InfoNewAdminDto?> GetAncoredTitleText(CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("public");
            HttpResponseMessage response = await client.GetAsync("portal/noname/infonews/ancored", cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody =  await response.Content.ReadAsStringAsync();
            // An empty body yields a new InfoNewAdminDto, so callers get a blank item rather than
            // null when nothing is anchored.
            return !string.IsNullOrEmpty(responseBody) ? DeserializeJson<InfoNewAdminDto?>(responseBody) : new InfoNewAdminDto();
        }
        catch (Exception e)
        {
            throw new Exception("An error occurred while fetching data.", e);
        }
    }
    
    #endregion

    #region Consents

    public async Task<bool> SaveConsent(string consentSystemCode, bool consentValue = true)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            // Both values travel in the query and no body is sent. For example, ("NEWS", default)
            // sends "consentSystemCode=NEWS&consentValue=True", because bool interpolates as
            // "True" or "False".
            HttpResponseMessage response = await client.PutAsync($"portal/settings/consent?consentSystemCode={consentSystemCode}&consentValue={consentValue}", null);
            response.EnsureSuccessStatusCode();
            string responseBody =  await response.Content.ReadAsStringAsync();
            // The result is whatever bool the server returns in the body. No empty-body fallback
            // is applied here.
            return DeserializeJson<bool>(responseBody);
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }
    }

    #endregion
}
