using VeldaBex.PortalService.Dtos;
using SDK.Services.Common;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SDK.Interfaces.Language;

/// <summary>
/// GetTranslation is synchronous, while translations are loaded by LoadTranslationsAsync. Await the
/// load before reading.
/// </summary>
public interface ILanguageService
{
    /// <summary>
    /// GetCustomerLanguages returns no value, so languages are exposed only through this property.
    /// </summary>
    List<LanguageDto> CustomerLanguages { get; }

    /// <summary>
    /// Load translations from the cache or fetch from API if not available
    /// </summary>
    /// <param name="languageCode">The language code for translations</param>
    /// <param name="application">The application identifier</param>
    /// <param name="module">The module identifier</param>
    Task LoadTranslationsAsync(string languageCode, string application, string module);

    /// <summary>
    /// Get translation for a specific language
    /// </summary>
    /// <returns>The requested languages</returns>
    string GetTranslation(string languageCode);

    /// <summary>
    /// Get the supported languages
    /// </summary>
    /// <returns></returns>
    Task GetCustomerLanguages();
}
