/*
 * Exercises the language service's translation cache and its link to the settings service.
 * Translations are loaded per language and read back as text, are not reloaded once present, and
 * give a fixed message when a language has none.
 */
using PortalApi;
using SDK.Interfaces.Language;
using SDK.Interfaces.Settings;

namespace SDK.Tests;

[Collection("stand-in")]
public class LanguageTests(StandInFixture standIn)
{
    [Fact]
    public async Task TranslationsAreLoadedAndRead()
    {
        var language = standIn.Get<ILanguageService>();
        await language.LoadTranslationsAsync("el", "portal", "news");

        Assert.Contains("Αποθήκευση", language.GetTranslation("el"));
    }

    [Fact]
    public async Task LoadedTranslationsAreNotFetchedAgain()
    {
        var language = standIn.Get<ILanguageService>();
        await language.LoadTranslationsAsync("en", "portal", "news");
        var loaded = language.GetTranslation("en");

        // The back end's text is changed before a second load and then restored; the cached text
        // staying equal to the first load shows that the second load did not fetch again.
        LanguageRoutes.Translations["en"] = loaded.Replace("Cancel", "Abort");
        await language.LoadTranslationsAsync("en", "portal", "menu");
        LanguageRoutes.Translations["en"] = loaded;

        Assert.Equal(loaded, language.GetTranslation("en"));
    }

    [Fact]
    public async Task LanguageWithoutTranslationsIsNotFound()
    {
        var language = standIn.Get<ILanguageService>();
        await language.LoadTranslationsAsync("de", "portal", "news");

        Assert.Equal("Translation not found!", language.GetTranslation("de"));
    }

    [Fact]
    public async Task SettingsLanguagesComeFromTheCustomerLanguagesOnceLoaded()
    {
        var settings = standIn.Get<ISettingsService>();
        var language = standIn.Get<ILanguageService>();
        // Before GetCustomerLanguages runs, the settings call answers from its criteria;
        // afterwards it returns the very list the language service holds.
        Assert.Equal(["de"], (await settings.GetLanguagesAsync(new() { Code = "de" }, default)).Select(l => l.Code));

        await language.GetCustomerLanguages();

        Assert.Equal(["el", "en"], language.CustomerLanguages.Select(l => l.Code));
        Assert.Same(language.CustomerLanguages, await settings.GetLanguagesAsync(new() { Code = "de" }, default));
    }
}
