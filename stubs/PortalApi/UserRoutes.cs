using System.Globalization;
using VeldaBex.Common.Utilities.Base;
using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class UserRoutes
{
    public static readonly List<ServiceDto> Services =
    [
        new() { Id = 1, Code = "MESSAGES", Name = "Messages", Roles = [new() { Id = 1, Name = "Message reader" }, new() { Id = 2, Name = "Message sender" }] },
        new() { Id = 2, Code = "ATTACHMENTS", Name = "Attachments", Roles = [new() { Id = 3, Name = "File uploader" }] },
        new() { Id = 3, Code = "TENDERS", Name = "Tenders", Roles = [new() { Id = 4, Name = "Tender manager" }] },
    ];

    // A customer's groups serve that customer's organization; groups without a customer serve suppliers.
    public static readonly List<CustomerUserGroupDto> Groups =
    [
        new() { SystemCode = "MOH_ADMIN", Name = "Administrators", CustomerCode = "7c0e5b1a-3f2d-4e8a-9b61-0a4d2c8e1001", ServiceIds = [1, 2, 3] },
        new() { SystemCode = "NGH_BUYER", Name = "Buyers", CustomerCode = "7c0e5b1a-3f2d-4e8a-9b61-0a4d2c8e1002", ServiceIds = [1, 3] },
        new() { SystemCode = "SUPPLIER", Name = "Supplier users", ServiceIds = [1] },
        new() { SystemCode = "SUPPLIER_FILES", Name = "Supplier file managers", ServiceIds = [1, 2] },
    ];

    public static IEnumerable<ServiceDto> ServicesOf(IEnumerable<UserDto> users, int? serviceId) =>
        Services.Where(s => (serviceId == null || s.Id == serviceId)
            && users.Any(u => Groups.Any(g => g.SystemCode == u.UserGroupSystemCode && g.ServiceIds.Contains(s.Id))));

    // The SDK sends an empty bound (open) as "fromDate=", which a DateTime? parameter refuses, so bounds come as text.
    public static bool InRange(DateTime at, string from, string to) =>
        (string.IsNullOrEmpty(from) || at.Date >= DateTime.Parse(from, CultureInfo.InvariantCulture)) && (string.IsNullOrEmpty(to) || at.Date <= DateTime.Parse(to, CultureInfo.InvariantCulture));

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/users/guid/{guid:guid}", (Guid guid) => Store.Users.FirstOrDefault(u => u.Guid == guid) is not { } user
            ? Results.NotFound() : user.IsActive ? Results.Ok(user) : Results.StatusCode(StatusCodes.Status403Forbidden));

        app.MapGet("portal/users", (int? organizationId, string searchText, int? pageNumber, int? pageSize) =>
        {
            var found = Store.Users.Where(u => (organizationId == null || u.OrganizationId == organizationId)
                && (searchText == null || u.Name.Contains(searchText, StringComparison.OrdinalIgnoreCase) || u.Email.Contains(searchText, StringComparison.OrdinalIgnoreCase))).ToList();
            var items = OrganizationRoutes.Page(found.OrderBy(u => u.Id), pageNumber, pageSize);
            return new PageResult<MiniViewUserDto> { TotalCount = found.Count, Items = items.Select(u => new MiniViewUserDto { Id = u.Id, Name = u.Name }).ToList() };
        });

        app.MapGet("portal/users/{id:int}/services", (int id, int? serviceId) =>
            Store.Users.FirstOrDefault(u => u.Id == id) is { } user ? Results.Ok(ServicesOf([user], serviceId)) : Results.NotFound());

        app.MapGet("portal/organizations/{orgId:int}/users", (int orgId, bool? status) =>
            Store.Organizations.Any(o => o.Id == orgId)
                ? Results.Ok(Store.Users.Where(u => u.OrganizationId == orgId && (status == null || u.IsActive == status)).Select(u => new MinimalUserDto { Id = u.Id, Guid = u.Guid, Name = u.Name }))
                : Results.NotFound());

        app.MapGet("portal/users/usercount", (string fromDate, string toDate) => Store.Users.Count(u => InRange(u.CreatedAt, fromDate, toDate)));

        app.MapGet("portal/users/groups", (int selectedUserOrganizationId) =>
        {
            if (!Store.Organizations.Any(o => o.Id == selectedUserOrganizationId))
            {
                return Results.NotFound();
            }
            var customerCode = Store.Customers.FirstOrDefault(c => c.PartyId == selectedUserOrganizationId)?.Code;
            return Results.Ok(Groups.Where(g => g.CustomerCode == customerCode));
        });

        app.MapPatch("portal/users/{id:int}", (int id, PatchUserDto patch) => Change(id, null, patch));
        app.MapPatch("portal/users/update-user-new/{id:int}/{group}", (int id, string group, PatchUserDto patch) => Change(id, group, patch));

        app.MapPatch("portal/users/status/set", (SetUsersStatusDto change) => SetAll(Store.Users, u => u.Id, change.UserIds, u => u.IsActive = change.IsActive));

        app.MapDelete("portal/users/{id:int}", (int id) => Store.Users.RemoveAll(u => u.Id == id) > 0 ? Results.NoContent() : Results.NotFound());

        app.MapPut("portal/users/{id:int}/credentials-reset", (int id) => Change(id, null, null, u => u.CredentialsReset = true));
        app.MapPut("portal/users/{guid:guid}/acceptterms", (Guid guid) =>
            Store.Users.FirstOrDefault(u => u.Guid == guid) is { } user ? Change(user.Id, null, null, u => u.AcceptedTerms = true) : Results.NotFound());
        app.MapPost("portal/users/{id:int}/group", (int id, string userGroupSystemCode) => Change(id, userGroupSystemCode, null));
    }

    // Changes every listed item, or none (404) when an id is unknown.
    public static IResult SetAll<T>(List<T> items, Func<T, int> id, List<int> ids, Action<T> change)
    {
        var found = items.Where(i => ids.Contains(id(i))).ToList();
        if (found.Count != ids.Distinct().Count())
        {
            return Results.NotFound();
        }
        found.ForEach(change);
        return Results.NoContent();
    }

    // Applies a patch, a new group (which must exist) and/or a flag to one user.
    private static IResult Change(int id, string group, PatchUserDto patch, Action<UserDto> flag = null)
    {
        var user = Store.Users.FirstOrDefault(u => u.Id == id);
        if (user == null || (group != null && !Groups.Any(g => g.SystemCode == group)))
        {
            return Results.NotFound();
        }
        user.Name = patch?.Name ?? user.Name;
        user.UserGroupSystemCode = group ?? user.UserGroupSystemCode;
        flag?.Invoke(user);
        return Results.NoContent();
    }
}
