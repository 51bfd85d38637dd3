using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class SettingsRoutes
{
    // TermCode 0 is plain news; a positive TermCode is a terms-and-conditions text of that type.
    static readonly List<InfoNewAdminDto> News =
    [
        new() { Id = 1, Title = "Welcome to the supplier portal", IsAnchored = true },
        new() { Id = 2, Title = "Terms of use", TermCode = 1 },
        new() { Id = 3, Title = "Privacy policy", TermCode = 2 },
    ];

    static readonly List<CountryDto> Countries = [new() { Id = 1, Code = "GR", Name = "Greece" }, new() { Id = 2, Code = "CY", Name = "Cyprus" }, new() { Id = 3, Code = "US", Name = "United States" }];
    static readonly List<VatCountryDto> VatCountries = [new() { Id = 1, Code = "EL", Name = "Greece" }, new() { Id = 2, Code = "CY", Name = "Cyprus" }];
    static readonly List<TimezoneDto> Timezones = [new() { Id = 1, Code = "Europe/Athens", Name = "(UTC+02:00) Athens" }, new() { Id = 2, Code = "Europe/London", Name = "(UTC+00:00) London" }];
    static readonly List<CurrencyDto> Currencies = [new() { Id = 1, Code = "EUR", Name = "Euro" }, new() { Id = 2, Code = "USD", Name = "US Dollar" }];
    static readonly List<PartyTypeDto> PartyTypes = [new() { Id = 1, Code = "CUSTOMER", Name = "Contracting authority" }, new() { Id = 2, Code = "SUPPLIER", Name = "Supplier" }];
    static readonly List<CpvCategoryGroupDto> CpvGroups = [new() { Id = 1, Code = "MED", Name = "Medical equipment" }, new() { Id = 2, Code = "PHA", Name = "Pharmaceuticals" }];
    static readonly List<CategoryDto> CpvTree = [new() { Id = 1, Code = "33000000-0", Name = "Medical equipments" }, new() { Id = 2, Code = "33600000-6", Name = "Pharmaceutical products" }];
    static readonly ConfigDto Config = new() { Name = "Supplier portal" };
    static readonly Dictionary<string, bool> Consents = new() { ["TERMS"] = false, ["NEWSLETTER"] = false };

    static void MapList<T>(WebApplication app, string path, List<T> items, Func<T, string> codeOf) =>
        app.MapGet(path, (string code) => items.Where(item => code == null || codeOf(item) == code).ToList());

    public static void Map(WebApplication app)
    {
        IEnumerable<InfoNewAdminDto> OfTerm(int termCode) => News.Where(n => termCode == -1 || n.TermCode == termCode);

        app.MapGet("portal/noname/infonews/publicNews", (int termCode) => OfTerm(termCode).ToList());
        app.MapGet("portal/noname/infonews/termsandconditions", (int termType) => OfTerm(termType).Where(n => n.TermCode > 0).ToList());
        app.MapGet("portal/infonews", () => News);
        app.MapGet("portal/noname/infonews/ancored", () => News.LastOrDefault(n => n.IsAnchored) is { } anchored ? Results.Ok(anchored) : Results.NotFound());
        app.MapPost("portal/infonews", (InfoNewAdminDto infoNew) =>
        {
            infoNew.Id = News.Max(n => n.Id) + 1;
            News.Add(infoNew);
            return infoNew.Id;
        });
        app.MapPut("portal/noname/infonews", (InfoNewAdminDto infoNew) =>
        {
            var index = News.FindIndex(n => n.Id == infoNew.Id);
            if (index < 0)
            {
                return Results.NotFound();
            }
            News[index] = infoNew;
            return Results.Ok(true);
        });
        app.MapDelete("portal/noname/infonews/{id:int}", (int id) => News.RemoveAll(n => n.Id == id) > 0);

        MapList(app, "portal/noname/settings/countries", Countries, c => c.Code);
        MapList(app, "portal/noname/settings/vat-countries", VatCountries, c => c.Code);
        MapList(app, "portal/noname/settings/timezones", Timezones, t => t.Code);
        MapList(app, "portal/noname/settings/currencies", Currencies, c => c.Code);
        MapList(app, "portal/noname/settings/languages", Store.Languages, l => l.Code);
        MapList(app, "portal/settings/party-types", PartyTypes, p => p.Code);
        MapList(app, "portal/settings/services", UserRoutes.Services.Select(s => new SimpleServiceDto { Id = s.Id, Code = s.Code, Name = s.Name }).ToList(), s => s.Code);
        app.MapGet("portal/settings/config", () => Config);
        app.MapGet("portal/noname/settings/cpv-category-groups", () => CpvGroups);
        app.MapGet("portal/noname/settings/cpv-categories-tree", () => CpvTree);
        app.MapPut("portal/settings/consent", (string consentSystemCode, bool consentValue) =>
        {
            if (consentSystemCode == null || !Consents.ContainsKey(consentSystemCode))
            {
                return Results.NotFound();
            }
            Consents[consentSystemCode] = consentValue;
            return Results.Ok(Consents[consentSystemCode]);
        });
    }
}
