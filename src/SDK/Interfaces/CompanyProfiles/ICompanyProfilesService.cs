/*
 * Contract for company profile operations: listing by customer code and language, upserting,
 * deleting, assigning to organizations, setting requirements per profile code, and reading
 * requirements and localizations by language code.
 */
using VeldaBex.PortalService.Dtos;
using System.Collections.Generic;
using System;
using System.Threading.Tasks;

namespace SDK.Interfaces.CompanyProfiles;

public interface ICompanyProfilesService
{
    Task<List<CompanyProfileDto>> GetCompanyProfilesByCustomerCode(Guid customerCode, string selectedLanguage);
    Task<CompanyProfileDto> UpsertCompanyProfilesAsync(CompanyProfileDto companyProfileDto);
    /// <summary>
    /// This returns a ValueTask, so its result must be awaited only once.
    /// </summary>
    ValueTask<bool> DeleteAsync(Guid companyProfileCode);
    Task<int> AssignProfileToOrganizationAsync(AssignProfileToOrganizationDto assignProfileToOrganizationDto);
    Task<bool> SetProfileRequirementsAsync(List<ProfileRequirementDto> profileRequirementDtolist, string profileCode);
    Task<List<OrganizationsRequirementDto>>
    GetOrganizationRequirementsAsync(string languageCode);
    Task<List<CompanyProfileLocalizationDto>> GetProfileLocalizations(string selectedLanguagecode);
}
