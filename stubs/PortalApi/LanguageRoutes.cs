namespace PortalApi;

public static class LanguageRoutes
{
    // Each language's translations, as the JSON text the portal keeps for it.
    public static readonly Dictionary<string, string> Translations = new()
    {
        ["el"] = """{"Save":"Αποθήκευση","Cancel":"Ακύρωση"}""",
        ["en"] = """{"Save":"Save","Cancel":"Cancel"}""",
    };

    public static void Map(WebApplication app)
    {
        app.MapGet("GetLanguage/{languageCode}", (string languageCode) =>
            Translations.TryGetValue(languageCode, out var translations) ? Results.Json(translations) : Results.NotFound());
    }
}
