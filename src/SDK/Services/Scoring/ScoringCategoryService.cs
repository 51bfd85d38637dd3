/*
 * Wraps the portal's scoring-category HTTP endpoints: reading a customer's categories, scoring
 * entries and languages, checking that a category exists, and creating, updating and deleting
 * categories and entries. Each method creates a fresh "GatewayClient" named client from the
 * injected factory and sends one request. On success, read methods pass the body to
 * DeserializeJson from CommonServiceBase, and write methods report only the status. No state is
 * kept between calls, so methods can be called in any order. Every exception, including HTTP
 * errors and cancellation, is rethrown wrapped in a plain Exception whose InnerException holds the
 * cause.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using VeldaBex.PortalService.Dtos;
using Microsoft.Extensions.Logging;
using SDK.Interfaces.Scoring;
using SDK.Services.Common;

namespace SDK.Services.Scoring;

/// <summary>
/// Stateless apart from the factory, so one instance can serve any number of calls.
/// </summary>
public class ScoringCategoryService : CommonServiceBase, IScoringCategoryService
{
    /// <summary>
    /// The only dependency; each method asks it for a new named client and disposes that client
    /// when the method returns.
    /// </summary>
    private readonly IHttpClientFactory _clientFactory;
    
    public ScoringCategoryService(IHttpClientFactory clientFactory)
    {
        _clientFactory = clientFactory;
    }
    /// <summary>
    /// Retrieves scoring categories for a customer by customer code from the API.
    /// </summary>
    public async Task<List<ScoringCategoryDto>?> GetScoringCategories(Guid customerCode, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            // Assigning Path replaces the whole path of BaseAddress, so this request goes to the
            // host root plus this path. Any path segment configured on the base address is
            // dropped.
            var builder = new UriBuilder(client.BaseAddress)
            {
                Path = $"/portal/ScoringCategory/customer/{customerCode}",
            };

            HttpResponseMessage response = await client.GetAsync(builder.Uri, cancellationToken);
            // A non-2xx status throws here and ends up wrapped by the catch below, so callers
            // never receive a partial list for a failed request.
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();

            // A 2xx response with an empty body yields an empty list instead of null, so a null
            // result can only come from DeserializeJson itself.
            return !string.IsNullOrEmpty(responseBody)
                ? DeserializeJson<List<ScoringCategoryDto>?>(responseBody)
                : new();
        }
       catch (Exception ex)
        {
            // Wrapping turns every failure, including an OperationCanceledException from the
            // token, into a plain Exception. Callers have to inspect InnerException to tell
            // cancellation from an HTTP error.
            throw new Exception("An error occurred while fetching data.", ex );
        }
    }
    
    /// <summary>
    /// Returns true if a category with the given scoring category code exists.
    /// </summary>
    public async Task<bool> CheckScoringCategoryExists(Guid scoringCategoryCode, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            var builder = new UriBuilder(client.BaseAddress)
            {
                Path = $"/portal/ScoringCategory/category/{scoringCategoryCode}"
            };

            HttpResponseMessage response = await client.GetAsync(builder.Uri, cancellationToken);

            // Any 2xx status counts as "exists", and any other status, such as 404 or 500, returns
            // false. Only transport errors or cancellation throw.
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }
    }

    /// <summary>
    /// Get all languages assigned to a customer identified by customer code
    /// </summary>
    public async Task<List<LanguageDto>?> GetCustomerLanguages(string customerCode, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            HttpResponseMessage response =
                await client.GetAsync($"portal/noname/customers/customerslanguages?customerCode={customerCode}", cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();

            return !string.IsNullOrEmpty(responseBody)
                ? DeserializeJson<List<LanguageDto>?>(responseBody)
                : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }
    }
    /// <summary>
    /// Returns a list of all scoring category entries (scoring scale) for a given party.
    /// </summary>
    /// <param name="partyId">Filter to load the entries for a certain party</param>
    public async Task<List<ScoringEntryDto>?> GetScoringEntries(int partyId, CancellationToken cancellationToken, string selectedOrganizationIdentifier = "")
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            // The leading slash makes this resolve from the host root. For example, partyId 42
            // with identifier "A1" requests
            // "/portal/scoringcategory/scoringentries/42?selectedOrganizationIdentifier=A1".
            var url = $"/portal/scoringcategory/scoringentries/{partyId}";
            // The query parameter is added only for a non-empty identifier, so the default ""
            // requests entries without an organization filter.
            if (!string.IsNullOrEmpty(selectedOrganizationIdentifier))
            {
                url += $"?selectedOrganizationIdentifier={selectedOrganizationIdentifier}";
            }
            HttpResponseMessage response = await client.GetAsync(url, cancellationToken);
            response.EnsureSuccessStatusCode();
            string responseBody = await response.Content.ReadAsStringAsync();

            return !string.IsNullOrEmpty(responseBody)
                ? DeserializeJson<List<ScoringEntryDto>?>(responseBody)
                : new();
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }
    }

    public async Task<bool> UpdateLocalizations(ScoringCategoryDto scoringCategory,
        CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            // The whole DTO is sent as the JSON body, and the response body is ignored; only the
            // status decides the result.
            var response = await client.PutAsJsonAsync("portal/ScoringCategory", scoringCategory, cancellationToken);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }
    }

    public async Task<bool> UpdateScoringEntries(List<ScoringEntryDto> scoringEntries, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            // The list is sent in a single PUT, so the result is true or false for the whole batch
            // and says nothing about individual entries.
            var response = await client.PutAsJsonAsync("portal/ScoringCategory/updatescoringentries", scoringEntries, cancellationToken);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }
    }
    
    public async Task<ScoringCategoryDto?> CreateNewCategoryScoring(ScoringCategoryDto scoringCategoryDTO, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            var response = await client.PostAsJsonAsync("portal/ScoringCategory", scoringCategoryDTO, cancellationToken);

            // A non-success status returns null, while success with an empty body returns a
            // default-constructed DTO. Callers can therefore tell a rejected create (null) from an
            // accepted one with no echoed data.
            if (response.IsSuccessStatusCode)
            {
                string responseBody = await response.Content.ReadAsStringAsync();

                return !string.IsNullOrEmpty(responseBody)
                    ? DeserializeJson<ScoringCategoryDto?>(responseBody)
                    : new();
            }

            return null;
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }
    }
    /// <summary>
    /// Delete an existing category scoring identified by category code.
    /// </summary>
    public async Task<bool> DeleteScoringCategory(string scoringCategoryCode, CancellationToken cancellationToken)
    {
        try
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            // The category code travels as a query parameter on the collection path, not as a path
            // segment as in CheckScoringCategoryExists.
            var response = await client.DeleteAsync($"portal/scoringCategory?scoringCategoryCode={scoringCategoryCode}", cancellationToken);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex );
        }
    }
}
