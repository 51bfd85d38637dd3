/*
 * Declares the asynchronous contract for scoring categories, their localizations and their
 * entries, with every member taking a CancellationToken. Category lookups take a Guid code, while
 * deletion takes the code as a string.
 */
using VeldaBex.Common.Utilities.Base;
using VeldaBex.PortalService.Dtos;

namespace SDK.Interfaces.Scoring
{
    public interface IScoringCategoryService
    {
        Task<List<ScoringCategoryDto>> GetScoringCategories(Guid scoringCategoryCode, CancellationToken cancellationToken);

        /// <summary>
        /// The token comes before the organization identifier, which is optional and defaults to an
        /// empty string.
        /// </summary>
        Task<List<ScoringEntryDto>> GetScoringEntries(int partyId, CancellationToken cancellationToken, string selectedOrganizationIdentifier = "");

        Task<bool> CheckScoringCategoryExists(Guid scoringCategoryCode, CancellationToken cancellationToken);

        Task<List<LanguageDto>> GetCustomerLanguages(string customerCode, CancellationToken cancellationToken);       

        Task<bool> UpdateLocalizations(ScoringCategoryDto scoringCategory, CancellationToken cancellationToken);

        /// <summary>
        /// The whole list of entries is passed in one call, and the result is a single bool.
        /// </summary>
        Task<bool> UpdateScoringEntries(List<ScoringEntryDto> scoringEntries, CancellationToken cancellationToken);

        Task<ScoringCategoryDto> CreateNewCategoryScoring(ScoringCategoryDto scoringCategoryDTO, CancellationToken cancellationToken);

        Task<bool> DeleteScoringCategory(string scoringCategoryCode, CancellationToken cancellationToken);
    }
}
