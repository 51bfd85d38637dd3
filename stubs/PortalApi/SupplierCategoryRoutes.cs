using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class SupplierCategoryRoutes
{
    static readonly List<CustomersCategoryDto> Categories =
    [
        new() { Code = "MED-EQ", Name = "Medical equipment" },
        new() { Code = "PHARMA", Name = "Pharmaceuticals" },
    ];

    static readonly List<CustomersCategoriesPartyDto> PartyCategories = [new() { PartyId = 3, CategoryCode = "MED-EQ" }];

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/category", () => Categories.OrderBy(c => c.Name).ToList());

        app.MapGet("portal/category/partyId/{partyId:int}", (int partyId) => Store.Organizations.Any(o => o.Id == partyId)
            ? Results.Ok(Categories.Where(c => PartyCategories.Any(p => p.PartyId == partyId && p.CategoryCode == c.Code)).OrderBy(c => c.Name).ToList())
            : Results.NotFound());

        app.MapPost("portal/category/partyId/{partyId:int}", (int partyId, List<CustomersCategoriesPartyDto> given) =>
        {
            if (!Store.Organizations.Any(o => o.Id == partyId) || given.Any(g => !Categories.Any(c => c.Code == g.CategoryCode)))
            {
                return Results.NotFound();
            }
            PartyCategories.AddRange(given.Select(g => g.CategoryCode).Distinct()
                .Where(code => !PartyCategories.Any(p => p.PartyId == partyId && p.CategoryCode == code))
                .Select(code => new CustomersCategoriesPartyDto { PartyId = partyId, CategoryCode = code }).ToList());
            return Results.Ok();
        });

        app.MapPost("portal/category", (CustomersCategoryDto category) =>
        {
            category.Code = string.IsNullOrEmpty(category.Code) ? Guid.NewGuid().ToString() : category.Code;
            if (string.IsNullOrEmpty(category.Name) || Categories.Any(c => c.Code == category.Code))
            {
                return Results.Conflict();
            }
            Categories.Add(category);
            return Results.Ok();
        });

        app.MapPatch("portal/category", (CustomersCategoryDto category) =>
        {
            var found = Categories.FirstOrDefault(c => c.Code == category.Code);
            if (found == null)
            {
                return Results.NotFound();
            }
            found.Name = category.Name;
            return Results.Ok();
        });

        app.MapDelete("portal/category", (string deleteCategoryCode) =>
        {
            PartyCategories.RemoveAll(p => p.CategoryCode == deleteCategoryCode);
            return Categories.RemoveAll(c => c.Code == deleteCategoryCode) > 0 ? Results.Ok() : Results.NotFound();
        });
    }
}
