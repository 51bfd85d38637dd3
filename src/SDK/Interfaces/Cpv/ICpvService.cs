using VeldaBex.PortalService.Dtos;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Cpv;

/// <summary>
/// Represents a service for managing CPV category.
/// </summary>
public interface ICpvService
{
    /// <summary>
    /// Get a list of customer CPVCategories with registration records applying to a specific organization
    /// </summary>
    /// <param name="partyId">Organization's Partyid</param>
    /// <param name="langCode">Langguage code of Supplier</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of CustomerCPVCategoryDto</returns>
    Task<List<CustomerCPVCategoryDto>> GetSelectedCpvCategoriesByPartyId(int partyId, string langCode, CancellationToken cancellationToken);

    /// <summary>
    /// Get a list of customer CPVCategories which no longer exists in the master, but applies on an organization
    /// </summary>
    /// <param name="partyId">Organization's Partyid</param>
    /// <param name="langCode">Langguage code of Supplier</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of CustomerCPVCategoryDto</returns>
    Task<List<CustomerCPVCategoryDto>> GetSelectedOldCpvCategoriesByPartyId(int partyId, string langCode, CancellationToken cancellationToken);

    /// <summary>
    /// Get List of Customer CPVCategories
    /// </summary>
    /// <param name="language">Language Code of the Customer</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of CustomerCPVCategoryDto</returns>
    Task<List<CustomerCPVCategoryDto>> GetCustomerCPVCategories(string language, CancellationToken cancellationToken);

    /// <summary>
    /// Get List of Master CPVCategories
    /// </summary>
    /// <param name="language">Language Code of the Customer</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of CustomerCPVCategoryDto</returns>
    Task<List<CustomerCPVCategoryDto>> GetMasterCPVCategories(string language, CancellationToken cancellationToken);

    /// <summary>
    /// Get List of Master CPVCategories Registration Counts
    /// </summary>
    /// <param name="partyId">The partyId of customer user.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of MasterCPVCategoryRegistrationCountDto</returns>
    Task<List<MasterCPVCategoryRegistrationCountDto>> GetMasterCategoryRegistrationCounts(int partyId, CancellationToken cancellationToken);

    /// <summary>
    /// Get List of CPVCategories
    /// </summary>
    /// <param name="CpvCode">CPV Code</param>
    /// <param name="language">Language Code of the Customer</param>
    /// <param name="rowLevel">Level of CPV Code</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of CustomerCPVCategoryDto</returns>
    Task<List<CustomerCPVCategoryDto>> GetCPVCategories(string CpvCode, string language, int? rowLevel, CancellationToken cancellationToken);

    /// <summary>
    /// Get List of Master CPVCategories by Search String
    /// </summary>
    /// <param name="searchString">Search String</param>
    /// <param name="languageCode">Customer/ CurrentCulture Language Code</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of String</returns>
    Task<List<string>> GetMasterCateroriesBySearch(string searchString, string languageCode, CancellationToken cancellationToken);

    /// <summary>
    /// Create CPVCategory for a specific organization
    /// </summary>
    /// <param name="updateCustomerCPVCategoryDto">UpdateCustomerCPVCategoryDto</param>
    /// <param name="cancellationToken"></param>
    /// <returns>List of SupplierCpvCategoriesRegistrationDto</returns>
    Task<List<SupplierCpvCategoriesRegistrationDto>> CreateSupplierCPVCategoryRegistration(UpdateCustomerCPVCategoryDto updateCustomerCPVCategoryDto, CancellationToken cancellationToken);

    /// <summary>
    /// Delete CPVCategory for a specific organization
    /// </summary>
    /// <param name="CategoryCPVCode">Guid of Category to be Deleted</param>
    /// <param name="organizationId">PartyID of the Organiztion</param>
    /// <param name="cancellationToken"></param>
    /// <returns>Boolean</returns>
    Task<bool> DeleteSupplierCPVCategoryRegistration(System.Guid CategoryCPVCode, int organizationId, CancellationToken cancellationToken);

}
