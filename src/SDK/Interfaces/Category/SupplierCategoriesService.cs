using VeldaBex.PortalService.Dtos;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Category;

/// <summary>
/// This service is responsible for making calls to the backend API to retrieve and save supplier categories.
/// </summary>
public class SupplierCategoriesService : Services.Common.CommonServiceBase, ISupplierCategoriesService
{
    /// <summary>
    /// Every call creates the "GatewayClient" named client. Reads throw on a non-success status,
    /// while writes report it as false. Any exception, including cancellation, is rethrown wrapped
    /// in a plain Exception, with the cause as InnerException.
    /// </summary>
    private readonly IHttpClientFactory _clientFactory;

    /// <summary>
    /// Creates a new instance of the <see cref="SupplierCategoriesService"/> class.
    /// </summary>
    /// <param name="clientFactory">The HttpClientfactory enabling the service to make calls to the API.</param>
    public SupplierCategoriesService(IHttpClientFactory clientFactory)
    {
        _clientFactory = clientFactory;
    }

    /// <summary>
    /// Get Customer categories
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <returns>An sorted list of supplier categories based on CategoryName.</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    public async Task<List<CustomersCategoryDto>> GetCategories(CancellationToken cancellationToken)
    {
        try
        {
            // Disposing a factory-created client leaves the pooled handler to the factory, so a
            // new client per call does not drop connections.
            using (HttpClient client = _clientFactory.CreateClient("GatewayClient"))
            {
                HttpResponseMessage responseMsg = await client.GetAsync($"portal/category", cancellationToken);

                // A non-success status throws HttpRequestException here, which the catch below
                // wraps.
                responseMsg.EnsureSuccessStatusCode();

                string result = await responseMsg.Content.ReadAsStringAsync();

                // An empty body yields an empty list instead of reaching the deserializer.
                if (!string.IsNullOrEmpty(result))
                {
                    var listOfCategories = DeserializeJson<List<CustomersCategoryDto>>(result);
                    // ToList returns a new list. If DeserializeJson returns null, ToList throws,
                    // and that surfaces as the wrapped Exception.
                    return listOfCategories.ToList();
                }

                return new List<CustomersCategoryDto>();
            }
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex);
        }
    }

    /// <summary>
    /// Gets all the categories associated with a party.
    /// </summary>
    /// <param name="partyId">The partyId used to filter.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>An sorted list of original categories based on CategoryName.</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    public async Task<List<CustomersCategoryDto>> GetCategoriesByPartyId(int partyId, CancellationToken cancellationToken)
    {
        try
        {
            using (HttpClient client = _clientFactory.CreateClient("GatewayClient"))
            {
                // GET and POST share this path; the method alone separates reading a party's
                // categories from adding to them.
                HttpResponseMessage responseMsg = await client.GetAsync($"portal/category/partyId/{partyId}", cancellationToken);

                responseMsg.EnsureSuccessStatusCode();

                string result = await responseMsg.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(result))
                {
                    var listOfCategories = DeserializeJson<List<CustomersCategoryDto>>(result);
                    return listOfCategories.ToList();
                }

                return new List<CustomersCategoryDto>();
            }
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex);
        }
    }

    /// <summary>
    /// Get Language by customerCode
    /// </summary>
    /// <param name="customerCode"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    public async Task<List<LanguageDto>> GetCustomerLanguages(string customerCode, CancellationToken cancellationToken)
    {
        try
        {
            using (HttpClient client = _clientFactory.CreateClient("GatewayClient"))
            {
                // customerCode is appended without escaping, so it must not contain '&', '#' or
                // spaces. A null code sends an empty value.
                HttpResponseMessage responseMsg = await client.GetAsync("portal/noname/customers/customerslanguages?customerCode=" + customerCode, cancellationToken);

                responseMsg.EnsureSuccessStatusCode();

                string result = await responseMsg.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(result))
                {
                    // Unlike the other reads, the deserialized value is returned without ToList,
                    // so whatever DeserializeJson yields reaches the caller unchanged.
                    return DeserializeJson<List<LanguageDto>>(result);
                }

                return new List<LanguageDto>();
            }
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex);
        }
    }

    /// <summary>
    /// Updates a Supplier category by account code and language code.
    /// </summary>
    /// <param name="editCategory">The category selected to be updated.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    public async Task<bool> UpdateSupplierCategoryLocalizations(CustomersCategoryDto editCategory, CancellationToken cancellationToken)
    {
        try
        {
            using (HttpClient client = _clientFactory.CreateClient("GatewayClient"))
            {
                // Only the status decides the result; the body is not read. Transport failures
                // still throw, wrapped.
                HttpResponseMessage responseMsg = await client.PatchAsJsonAsync<CustomersCategoryDto>("portal/category", editCategory, cancellationToken);
                if (responseMsg.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex);
        }
    }

    /// <summary>
    /// Adds a new Supplier category
    /// </summary>
    /// <param name="addCategory">The new category to be added.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    public async Task<bool> AddSupplierCategoryLocalizations(CustomersCategoryDto addCategory, CancellationToken cancellationToken)
    {
        try
        {
            using (HttpClient client = _clientFactory.CreateClient("GatewayClient"))
            {
                // Add uses POST and update uses PATCH on the same "portal/category" path.
                HttpResponseMessage responseMsg = await client.PostAsJsonAsync<CustomersCategoryDto>("portal/category", addCategory, cancellationToken);
                if (responseMsg.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex);
        }
    }

    /// <summary>
    /// Adds new categories to Supplier
    /// </summary>
    /// <param name="addCategories">The new categories to be added.</param>
    /// <param name="partyId">PartyId of supplier</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    public async Task<bool> AddCategoriesToSupplier(List<CustomersCategoriesPartyDto> addCategories, int partyId, CancellationToken cancellationToken)
    {
        try
        {
            using (HttpClient client = _clientFactory.CreateClient("GatewayClient"))
            {
                // The list is sent as the JSON body while partyId goes in the path, so the server
                // takes the party from the URL.
                HttpResponseMessage responseMsg = await client.PostAsJsonAsync<List<CustomersCategoriesPartyDto>>($"portal/category/partyId/{partyId}", addCategories, cancellationToken);
                if (responseMsg.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex);
        }
    }

    /// <summary>
    /// Deletes a Supplier category and its language records.
    /// </summary>
    /// <param name="deleteCategoryCode">The category Code to be deleted.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    public async Task<bool> DeleteSupplierCategoryLocalizations(string deleteCategoryCode, CancellationToken cancellationToken)
    {
        try
        {
            using (HttpClient client = _clientFactory.CreateClient("GatewayClient"))
            {
                // The code is appended without escaping, so it must not contain URL-reserved
                // characters. A null code sends an empty value.
                HttpResponseMessage responseMsg = await client.DeleteAsync($"portal/category?deleteCategoryCode=" + deleteCategoryCode, cancellationToken);
                if (responseMsg.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        catch (Exception ex)
        {
            throw new Exception("An error occurred while fetching data.", ex);
        }
    }
}
