using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class OrganizationRoutes
{
    public static void Map(WebApplication app)
    {
        app.MapGet("portal/organizations/ViewOrganization/{id:int}", (int id) =>
            Store.Organizations.FirstOrDefault(o => o.Id == id) is { } organization ? Results.Ok(View(organization)) : Results.NotFound());

        // Both OrganizationDtoCriteria (Name, Vat, IsActive) and OrganizationDtoCriteriaNew (SearchText, IsActive, OrderBy, paging) reach this route.
        app.MapGet("portal/organizations", (string name, string vat, bool? isActive, string searchText, string orderBy, int? pageNumber, int? pageSize) =>
        {
            var found = Store.Organizations.Where(o =>
                (name == null || o.Name == name) && (vat == null || o.Vat == vat) && (isActive == null || o.IsActive == isActive)
                && (searchText == null || o.Name.Contains(searchText, StringComparison.OrdinalIgnoreCase) || o.Vat.Contains(searchText)));
            found = orderBy?.ToLowerInvariant() switch
            {
                "name" => found.OrderBy(o => o.Name),
                "name desc" => found.OrderByDescending(o => o.Name),
                _ => found.OrderBy(o => o.Id),
            };
            if (pageSize > 0)
            {
                found = found.Skip(((pageNumber ?? 1) - 1) * pageSize.Value).Take(pageSize.Value);
            }
            return found.Select(View).ToList();
        });
    }

    public static ViewOrganizationDto View(OrganizationDto o) => new() { Id = o.Id, Name = o.Name, Vat = o.Vat, IsActive = o.IsActive };
}
