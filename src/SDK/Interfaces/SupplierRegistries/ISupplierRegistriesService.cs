/*
 * Declares the asynchronous contract for supplier registries. It covers listing registries by
 * language and creating and updating them, registering organizations to them, saving, listing and
 * deleting their attachments, and fetching per-registry counts and localizations.
 */
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SDK.Interfaces.SupplierRegistries
{
    public interface ISupplierRegistriesService
    {
        Task<List<SupplierRegistryDto>> GetSupplierRegistries(string selectedLanguage);
        Task<SupplierRegistryDto> CreateSupplierRegistry(SupplierRegistryDto registryDto);

        Task<bool> UpdateSupplierRegistry(SupplierRegistryDto registryDto);

        Task<List<SupplierRegistryDto>> GetSupplierRegistrations();

        /// <summary>
        /// The method takes and returns a list, so several registrations are submitted in one call.
        /// </summary>
        Task<List<SupplierRegistriesRegistrationDto>> CreateSupplierRegistration(List<SupplierRegistriesRegistrationDto> registrationDto);

        /// <summary>
        /// The registry code is nullable, so callers may pass null. GetRegistryAttachments takes a
        /// nullable code in the same way.
        /// </summary>
        Task<List<SupplierRegistriesRegistrationDto>> GetRegisteredOrganizations(Guid? supplierRegistryCode);

        Task<SupplierRegistriesRegistrationDto> UpdatSupplierRegistration(SupplierRegistriesRegistrationDto registryDto);
        Task<List<CustomersAttachmentDto>> SaveSupplierRegistryAttachments(List<CustomersAttachmentDto> files);
        Task<List<CustomersAttachmentDto>> GetRegistryAttachments(Guid? supplierRegistryCode);
       
        Task<bool> DeleteRegistryAttachment(int Attachementid);

        /// <summary>
        /// Takes several registry codes in one call and returns the counts in a dictionary keyed by
        /// Guid.
        /// </summary>
        Task<Dictionary<Guid,SupplierRegistryCountsDto>> GetRegistryCounts(List<Guid> supplierRegistryCodes);

        Task<List<SupplierRegistryLocalizationDto>> GetSuppliersRegistriesLocalization(string selectedLanguge);
    }
}
