using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class CpvRoutes
{
    // The current CPV list, one row per code and language; a top-level code (no parent) is a master category.
    static readonly List<CustomerCPVCategoryDto> Cpv =
    [
        .. Rows("33000000-0", null, "Ιατρικός εξοπλισμός", "Medical equipment"),
        .. Rows("33100000-1", "33000000-0", "Ιατρικές συσκευές", "Medical devices"),
        .. Rows("33140000-3", "33100000-1", "Ιατρικά αναλώσιμα", "Medical consumables"),
        .. Rows("33600000-6", null, "Φαρμακευτικά προϊόντα", "Pharmaceutical products"),
        .. Rows("33690000-3", "33600000-6", "Διάφορα φάρμακα", "Various medicinal products"),
    ];

    // Codes that left the CPV list; registrations made to them earlier are the "old" selections.
    static readonly List<CustomerCPVCategoryDto> Retired = [.. Rows("33199000-1", "33100000-1", "Ιατρικός ρουχισμός", "Medical clothing")];

    static readonly List<SupplierCpvCategoriesRegistrationDto> Registrations =
    [
        new() { Id = 1, OrganizationId = 3, CategoryCPVCode = Cpv.First(c => c.CpvCode == "33690000-3").CategoryCPVCode },
        new() { Id = 2, OrganizationId = 3, CategoryCPVCode = Retired[0].CategoryCPVCode },
    ];

    static int lastRegistrationId = 2;

    static IEnumerable<CustomerCPVCategoryDto> Rows(string cpvCode, string parent, string el, string en)
    {
        var code = Guid.NewGuid();
        return [new() { CategoryCPVCode = code, CpvCode = cpvCode, ParentCpvCode = parent, LanguageCode = "el", Name = el },
                new() { CategoryCPVCode = code, CpvCode = cpvCode, ParentCpvCode = parent, LanguageCode = "en", Name = en }];
    }

    // The codes from a row up to its master category; their count is the row's level (a master category is level 1).
    static List<string> Path(CustomerCPVCategoryDto row) => row.ParentCpvCode == null ? [row.CpvCode] : [row.CpvCode, .. Path(Cpv.First(c => c.CpvCode == row.ParentCpvCode))];

    static IEnumerable<CustomerCPVCategoryDto> InLanguage(IEnumerable<CustomerCPVCategoryDto> rows, string languageCode) =>
        rows.Where(c => c.LanguageCode == (string.IsNullOrEmpty(languageCode) ? Store.Languages[0].Code : languageCode));

    static IResult Selected(List<CustomerCPVCategoryDto> rows, int organizationId, string languageCode) =>
        Store.Organizations.Any(o => o.Id == organizationId)
            ? Results.Ok(InLanguage(rows, languageCode).Where(c => Registrations.Any(r => r.OrganizationId == organizationId && r.CategoryCPVCode == c.CategoryCPVCode)).ToList())
            : Results.NotFound();

    static string Master(Guid code) => Path(Cpv.Concat(Retired).First(c => c.CategoryCPVCode == code)).Last();

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/noname/CPVCategories/selected-cpvcategories", (int organizationId, string languageCode) => Selected(Cpv, organizationId, languageCode));
        app.MapGet("portal/noname/CPVCategories/selectedOld-cpvcategories", (int organizationId, string languageCode) => Selected(Retired, organizationId, languageCode));
        app.MapGet("portal/CPVCategories/customer", (string languageCode) => InLanguage(Cpv, languageCode).ToList());
        app.MapGet("portal/noname/CPVCategories/customer", (string languageCode) => InLanguage(Cpv, languageCode).Where(c => c.ParentCpvCode == null).ToList());

        // The code's child categories, or with a row level its categories at that level (the SDK sends no level as rowLevel=, so it is taken as text).
        app.MapGet("portal/noname/CPVCategories/customer/categories", (string cpvCode, string languageCode, string rowLevel) => Cpv.Any(c => c.CpvCode == cpvCode)
            ? Results.Ok(InLanguage(Cpv, languageCode).Where(c => string.IsNullOrEmpty(rowLevel) ? c.ParentCpvCode == cpvCode : Path(c).Count.ToString() == rowLevel && Path(c).Contains(cpvCode)).ToList())
            : Results.NotFound());

        app.MapGet("portal/noname/CPVCategories/get-master-categories-search", (string searchString, string languageCode) =>
            InLanguage(Cpv, languageCode).Where(c => c.ParentCpvCode == null && c.Name.Contains(searchString ?? "", StringComparison.OrdinalIgnoreCase)).Select(c => c.Name).ToList());

        // Per master category, how many of the party's registrations fall under it.
        app.MapGet("portal/CPVCategories/customer/count", (int partyId) => Store.Organizations.Any(o => o.Id == partyId)
            ? Results.Ok(InLanguage(Cpv, null).Where(c => c.ParentCpvCode == null).Select(master => new MasterCPVCategoryRegistrationCountDto
            {
                CpvCode = master.CpvCode,
                Name = master.Name,
                Count = Registrations.Count(r => r.OrganizationId == partyId && Master(r.CategoryCPVCode) == master.CpvCode),
            }).ToList())
            : Results.NotFound());

        app.MapPost("portal/noname/CPVCategories", (UpdateCustomerCPVCategoryDto update) =>
        {
            var codes = update.CategoryCPVCodes ?? [];
            if (!Store.Organizations.Any(o => o.Id == update.OrganizationId) || codes.Any(code => !Cpv.Any(c => c.CategoryCPVCode == code)))
            {
                return Results.NotFound();
            }
            foreach (var code in codes.Distinct().Where(code => !Registrations.Any(r => r.OrganizationId == update.OrganizationId && r.CategoryCPVCode == code)).ToList())
            {
                Registrations.Add(new() { Id = ++lastRegistrationId, OrganizationId = update.OrganizationId, CategoryCPVCode = code });
            }
            return Results.Ok(Registrations.Where(r => r.OrganizationId == update.OrganizationId && codes.Contains(r.CategoryCPVCode)).ToList());
        });

        app.MapDelete("portal/CPVCategories", (Guid categoryCPVCode, int organizationId) =>
            Registrations.RemoveAll(r => r.OrganizationId == organizationId && r.CategoryCPVCode == categoryCPVCode) > 0 ? Results.Ok() : Results.NotFound());
    }
}
