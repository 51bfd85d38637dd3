using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class ScoringRoutes
{
    static readonly List<ScoringCategoryDto> Categories = [];
    static readonly List<ScoringEntryDto> Entries = [];

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/ScoringCategory/customer/{customerCode:guid}", (Guid customerCode) => Categories.Where(c => c.CustomerCode == customerCode).ToList());

        app.MapGet("portal/ScoringCategory/category/{code:guid}", (Guid code) =>
            Categories.FirstOrDefault(c => c.Code == code) is { } category ? Results.Ok(category) : Results.NotFound());

        app.MapGet("portal/scoringcategory/scoringentries/{partyId:int}", (int partyId, string selectedOrganizationIdentifier) => Store.Organizations.Any(o => o.Id == partyId)
            ? Results.Ok(Entries.Where(e => e.PartyId == partyId && (string.IsNullOrEmpty(selectedOrganizationIdentifier) || e.OrganizationIdentifier == selectedOrganizationIdentifier)).ToList())
            : Results.NotFound());

        app.MapPost("portal/ScoringCategory", (ScoringCategoryDto category) =>
        {
            if (string.IsNullOrEmpty(category.Name))
            {
                return Results.BadRequest();
            }
            category.Code = Guid.NewGuid();
            Categories.Add(category);
            return Results.Ok(category);
        });

        app.MapPut("portal/ScoringCategory", (ScoringCategoryDto category) =>
        {
            var found = Categories.FirstOrDefault(c => c.Code == category.Code);
            if (found == null)
            {
                return Results.NotFound();
            }
            found.Name = category.Name;
            return Results.Ok();
        });

        // An entry is the score that an organization gives a party in a category: set it, or add it the first time.
        app.MapPut("portal/ScoringCategory/updatescoringentries", (List<ScoringEntryDto> entries) =>
        {
            if (entries.Any(e => !Categories.Any(c => c.Code == e.ScoringCategoryCode) || !Store.Organizations.Any(o => o.Id == e.PartyId)))
            {
                return Results.NotFound();
            }
            foreach (var entry in entries)
            {
                Entries.RemoveAll(e => e.PartyId == entry.PartyId && e.OrganizationIdentifier == entry.OrganizationIdentifier && e.ScoringCategoryCode == entry.ScoringCategoryCode);
                Entries.Add(entry);
            }
            return Results.Ok();
        });

        app.MapDelete("portal/scoringCategory", (Guid scoringCategoryCode) =>
        {
            Entries.RemoveAll(e => e.ScoringCategoryCode == scoringCategoryCode);
            return Categories.RemoveAll(c => c.Code == scoringCategoryCode) > 0 ? Results.Ok() : Results.NotFound();
        });
    }
}
