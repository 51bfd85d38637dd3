/*
 * Declares the asynchronous contract for portal settings. It covers news and terms texts,
 * reference lookups such as countries, currencies, timezones and languages filtered by criteria
 * objects, configuration, and CPV category groups and trees. It also declares writes for news
 * items and consent. Every member except CreateInfoNew, DeleteInfoNew and SaveConsent takes a
 * CancellationToken.
 */
using VeldaBex.Common.Utilities.Base;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;

namespace SDK.Interfaces.Settings
{
    public interface ISettingsService
    {
        Task<InfoNewAdminDto> GetAncoredTitleText(CancellationToken cancellationToken);

        /// <summary>
        /// termCode defaults to -1 when omitted. The token comes first because C# requires optional
        /// parameters to follow the required ones.
        /// </summary>
        Task<List<InfoNewAdminDto>> GetInfoPublicNewsAsync(CancellationToken cancellationToken, int termCode = -1);

        Task<List<InfoNewAdminDto>> GetTermsAndConditionsAsync(CancellationToken cancellationToken, int termCode = -1);
        Task<List<InfoNewAdminDto>> GetInfoNewsAsync(CancellationToken cancellationToken);
        Task<List<CountryDto>> GetCountriesAsync(CountryDtoCriteria criteria, CancellationToken cancellationToken);
        Task<List<VatCountryDto>> GetVatCountriesAsync(VatCountryDtoCriteria criteria, CancellationToken cancellationToken);
        Task<List<TimezoneDto>> GetTimezoneAsync(TimezoneDtoCriteria criteria, CancellationToken cancellationToken);
        Task<List<CurrencyDto>> GetCurrencyAsync(CurrencyDtoCriteria criteria, CancellationToken cancellationToken);
        Task<List<PartyTypeDto>> GetPartyTypeAsync(PartyTypeDtoCriteria criteria, CancellationToken cancellationToken);
        Task<List<SimpleServiceDto>> GetServicesAsync(ServiceDtoCriteria criteria, CancellationToken cancellationToken);
        Task<ConfigDto> GetConfigurationsAsync(CancellationToken cancellationToken);
        Task<List<CpvCategoryGroupDto>> GetAllCpvGategoriesGroupsAsync(CancellationToken cancellationToken);
        Task<List<LanguageDto>> GetLanguagesAsync(LanguageDtoCriteria criteria, CancellationToken cancellationToken);
        Task<List<CategoryDto>> GetAllCpvCategoriesTreeAsync(CancellationToken cancellationToken);

        Task<bool> UpdateInfoNew(InfoNewAdminDto infoNew, CancellationToken cancellationToken);
        /// <summary>
        /// Unlike UpdateInfoNew, this returns an int rather than a bool and takes no token.
        /// </summary>
        Task<int> CreateInfoNew(InfoNewAdminDto infoNew);
        Task<bool> DeleteInfoNew(int infoNewId);
        /// <summary>
        /// consentValue defaults to true, so a call with only the system code passes true.
        /// </summary>
        Task<bool> SaveConsent(string consentSystemCode, bool consentValue = true);
    }
}
