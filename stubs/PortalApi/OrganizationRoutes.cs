using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;

namespace PortalApi;

public static class OrganizationRoutes
{
    // Invited organizations (Name, Vat), each with its reference code; the first fetch by that code marks it opened.
    public static readonly List<OrganizationDto> Invitations = [];

    public static readonly Dictionary<int, List<CategoryDto>> HospitalCategories = new()
    {
        [1] = [new() { Id = 1, Code = "PUBHEALTH", Name = "Public health" }],
        [2] = [new() { Id = 2, Code = "SURG", Name = "Surgery" }, new() { Id = 3, Code = "CARD", Name = "Cardiology" }],
    };

    // Organizations' CPV categories; a group id is the CPV division, the code's first two digits.
    public static readonly Dictionary<int, List<CategoryDto>> CpvCategories = new()
    {
        [3] = [new() { Id = 1, Code = "33140000", Name = "Medical consumables" }, new() { Id = 2, Code = "33141000", Name = "Disposable non-chemical medical consumables" }, new() { Id = 3, Code = "39830000", Name = "Cleaning products" }],
        [4] = [new() { Id = 4, Code = "33183000", Name = "Orthopaedic support devices" }],
    };

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/organizations/ViewOrganization/{id:int}", (int id) =>
            Store.Organizations.FirstOrDefault(o => o.Id == id) is { } organization ? Results.Ok(View(organization)) : Results.NotFound());

        // Both OrganizationDtoCriteria (Name, Vat, IsActive) and OrganizationDtoCriteriaNew (SearchText, IsActive, OrderBy, paging) reach this route.
        app.MapGet("portal/organizations", (string name, string vat, bool? isActive, string searchText, string orderBy, int? pageNumber, int? pageSize) =>
        {
            var found = Find(name, vat, isActive, searchText);
            found = orderBy?.ToLowerInvariant() switch
            {
                "name" => found.OrderBy(o => o.Name),
                "name desc" => found.OrderByDescending(o => o.Name),
                _ => found.OrderBy(o => o.Id),
            };
            return Page(found, pageNumber, pageSize).Select(View).ToList();
        });

        app.MapGet("portal/organizations/{id:int}", (int id, string companyIdentifier) =>
            Store.Organizations.FirstOrDefault(o => o.Id == id && (string.IsNullOrEmpty(companyIdentifier) || o.Vat == companyIdentifier)) is { } organization
                ? Results.Ok(organization) : Results.NotFound());

        app.MapGet("portal/noname/organizations/get-organization-by-reference-code", (string invitationReferenceCode) =>
        {
            var invitation = Invitations.FirstOrDefault(i => i.InvitationReferenceCode == invitationReferenceCode);
            if (invitation == null)
            {
                return Results.NotFound();
            }
            invitation.InvitationOpened = true;
            return Results.Ok(invitation);
        });

        app.MapGet("portal/noname/organizations/already-registered/{invitationId}", (string invitationId) =>
            Invitations.FirstOrDefault(i => i.InvitationReferenceCode == invitationId) is { } invitation
                ? Results.Ok(Store.Organizations.Any(o => o.Vat == invitation.Vat)) : Results.NotFound());

        app.MapGet("portal/noname/organizations/get-administration-id", () =>
            Store.Organizations.FirstOrDefault(o => o.IsAdministration) is { } administration ? Results.Ok(administration.Id) : Results.NotFound());

        // The global directory is the customer whose party is the administration.
        app.MapGet("portal/noname/organizations/globaldirectoryccode", () =>
            Store.Customers.FirstOrDefault(c => Store.Organizations.Any(o => o.IsAdministration && o.Id == c.PartyId)) is { } customer
                ? Results.Text(customer.Code) : Results.NotFound());

        // The administrator is the organization's first user; the tenant must be a known customer.
        app.MapGet("portal/noname/organizations/{id:int}/adminUser", (int id, HttpRequest request) =>
            Store.Customers.Any(c => c.Code == request.Headers["x-tenant"]) && Store.Users.Where(u => u.OrganizationId == id).MinBy(u => u.Id) is { } admin
                ? Results.Ok(admin) : Results.NotFound());

        app.MapGet("portal/organizations/{id:int}/counts", (int id) => Users(id) is { } users
            ? Results.Ok(new CountDto { Users = users.Count, ActiveUsers = users.Count(u => u.IsActive) }) : Results.NotFound());

        app.MapGet("portal/organizations/supplierCount", (string fromDate, string toDate) => Store.Organizations.Count(o =>
            !o.IsAdministration && !Store.Customers.Any(c => c.PartyId == o.Id) && UserRoutes.InRange(o.CreatedAt, fromDate, toDate)));

        app.MapGet("portal/organizations/{id:int}/services", (int id, int? serviceId, bool? includeRoles) => Users(id) is { } users
            ? Results.Ok(UserRoutes.ServicesOf(users, serviceId).Select(s => new ServiceDto { Id = s.Id, Name = s.Name, Roles = includeRoles == true ? s.Roles : null }))
            : Results.NotFound());

        app.MapGet("portal/organizations/{id:int}/roles", (int id) => Users(id) is { } users
            ? Results.Ok(UserRoutes.ServicesOf(users, null).SelectMany(s => s.Roles)) : Results.NotFound());

        app.MapGet("portal/organizations/{id:int}/hospital-categories", (int id) => Categories(HospitalCategories, id, null));
        app.MapGet("portal/organizations/{id:int}/cpv-categories", (int id, string groupId) => Categories(CpvCategories, id, groupId));

        app.MapPatch("portal/organizations/{id:int}", (int id, PatchOrganizationDto patch) =>
        {
            var organization = Store.Organizations.FirstOrDefault(o => o.Id == id);
            if (organization == null)
            {
                return Results.NotFound();
            }
            organization.Name = patch.Name ?? organization.Name;
            return Results.NoContent();
        });

        app.MapPatch("portal/organizations/status/set", (SetOrganizationsStatusDto change) =>
            UserRoutes.SetAll(Store.Organizations, o => o.Id, change.OrganizationIds, o => o.IsActive = change.IsActive));

        app.MapDelete("portal/organizations/{id:int}", (int id) =>
        {
            if (Store.Organizations.RemoveAll(o => o.Id == id) == 0)
            {
                return Results.NotFound();
            }
            Store.Users.RemoveAll(u => u.OrganizationId == id);
            return Results.NoContent();
        });

        app.MapPost("portal/organizations/invite-supplier", (InviteOrganizationsDto invite) =>
        {
            foreach (var organization in invite.Organizations)
            {
                Invitations.Add(new() { Name = organization.Name, Vat = organization.Vat, InvitationReferenceCode = organization.InvitationReferenceCode ?? Guid.NewGuid().ToString("N") });
            }
            return Results.NoContent();
        });

        app.MapPost("portal/noname/organizations/excel/organizations", (ExportOrganizationsDtoCriteria criteria) =>
            Results.Text(string.Join("\n", Find(null, null, criteria.IsActive, criteria.SearchText).OrderBy(o => o.Id)
                .Select(o => $"{o.Id},\"{o.Name.Replace("\"", "\"\"")}\",{o.Vat},{o.IsActive}").Prepend("Id,Name,Vat,IsActive")) + "\n", "text/csv"));
    }

    public static ViewOrganizationDto View(OrganizationDto o) => new() { Id = o.Id, Name = o.Name, Vat = o.Vat, IsActive = o.IsActive };

    public static IEnumerable<T> Page<T>(IEnumerable<T> items, int? pageNumber, int? pageSize) =>
        pageSize > 0 ? items.Skip(((pageNumber ?? 1) - 1) * pageSize.Value).Take(pageSize.Value) : items;

    private static IEnumerable<OrganizationDto> Find(string name, string vat, bool? isActive, string searchText) => Store.Organizations.Where(o =>
        (name == null || o.Name == name) && (vat == null || o.Vat == vat) && (isActive == null || o.IsActive == isActive)
        && (searchText == null || o.Name.Contains(searchText, StringComparison.OrdinalIgnoreCase) || o.Vat.Contains(searchText)));

    // The users of a known organization, else null.
    private static List<UserDto> Users(int id) => Store.Organizations.Any(o => o.Id == id) ? Store.Users.Where(u => u.OrganizationId == id).ToList() : null;

    private static IResult Categories(Dictionary<int, List<CategoryDto>> categories, int id, string groupId) => Store.Organizations.Any(o => o.Id == id)
        ? Results.Ok(categories.GetValueOrDefault(id, []).Where(c => string.IsNullOrEmpty(groupId) || c.Code.StartsWith(groupId)))
        : Results.NotFound();
}
