using VeldaBex.PortalService.Dtos;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Category;

/// <summary>
/// This interface defines the methods for retrieving and saving supplier categories.
/// </summary>
public interface ISupplierCategoriesService
{
    /// <summary>
    /// This service is responsible for making calls to the backend API to retrieve and save supplier categories.
    /// </summary>
    /// <param name="cancellationToken"></param>
    /// <returns>An sorted list of supplier categories based on CategoryName.</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    Task<List<CustomersCategoryDto>> GetCategories(CancellationToken cancellationToken);

    /// <summary>
    /// Gets all the categories associated with a party.
    /// </summary>
    /// <param name="partyId">The partyId used to filter.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>An sorted list of original categories based on CategoryName.</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    Task<List<CustomersCategoryDto>> GetCategoriesByPartyId(int partyId, CancellationToken cancellationToken);

    /// <summary>
    /// Get Language by customerCode
    /// </summary>
    /// <param name="customerCode"></param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    Task<List<LanguageDto>> GetCustomerLanguages(string customerCode, CancellationToken cancellationToken);

    /// <summary>
    /// Updates a Supplier category by account code and language code.
    /// </summary>
    /// <param name="editCategory">The category selected to be updated.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    Task<bool> UpdateSupplierCategoryLocalizations(CustomersCategoryDto editCategory, CancellationToken cancellationToken);

    /// <summary>
    /// Adds a new Supplier category
    /// </summary>
    /// <param name="addCategory">The new category to be added.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    Task<bool> AddSupplierCategoryLocalizations(CustomersCategoryDto addCategory, CancellationToken cancellationToken);

    /// <summary>
    /// Adds new categories to Supplier
    /// </summary>
    /// <param name="addCategories">The new categories to be added.</param>
    /// <param name="partyId">PartyId of supplier</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    Task<bool> AddCategoriesToSupplier(List<CustomersCategoriesPartyDto> addCategories, int partyId, CancellationToken cancellationToken);

    /// <summary>
    /// Deletes a Supplier category and its language records.
    /// </summary>
    /// <param name="deleteCategoryCode">The category Code to be deleted.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    Task<bool> DeleteSupplierCategoryLocalizations(string deleteCategoryCode, CancellationToken cancellationToken);
}
