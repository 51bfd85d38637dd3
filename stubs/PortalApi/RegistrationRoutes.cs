using SDK.Dtos;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;

namespace PortalApi;

public static class RegistrationRoutes
{
    public static readonly List<RegistrationNumberTypeDto> RegistrationNumberTypes =
    [
        new() { Id = 1, Code = "VAT", Name = "VAT number" },
        new() { Id = 2, Code = "GEMI", Name = "General Commercial Registry number" },
    ];

    public static void Map(WebApplication app)
    {
        // Creates the organization and its admin user (the admin party); a VAT already registered is refused.
        app.MapPost("portal/noname/registration/organizations", (CreateOrganizationDto create) =>
        {
            if (create.Admin == null || Store.Organizations.Any(o => o.Vat == create.Vat))
            {
                return create.Admin == null ? Results.BadRequest() : Results.Conflict();
            }
            var organization = new OrganizationDto { Id = Store.Organizations.Max(o => o.Id) + 1, Name = create.Name, Vat = create.Vat, IsActive = true, CreatedAt = DateTime.Now };
            Store.Organizations.Add(organization);
            var admin = AddUser(organization.Id, create.Admin);
            return Results.Ok(new OrganizationCreationResponseDto { success = true, id = organization.Id, adminpartyid = admin.Id });
        });

        app.MapPost("portal/noname/registration/organizations/{orgId:int}/users", (int orgId, CreateUserDto create) =>
            Store.Organizations.Any(o => o.Id == orgId) ? Results.Ok(new UserCreateResponseDto { success = true, id = AddUser(orgId, create).Id }) : Results.NotFound());

        // A registration number is well formed when it is nine digits.
        app.MapPost("portal/noname/registration/check-vat", (VatDtoCriteria criteria) =>
            criteria.RegistrationNumber is { Length: 9 } number && number.All(char.IsAsciiDigit)
                ? Results.Ok(new ApiResponseDto<List<OrganizationDto>> { Success = true, Data = Store.Organizations.Where(o => o.Vat == number).ToList() })
                : Results.ValidationProblem(new Dictionary<string, string[]> { ["registrationnumber"] = ["The registration number must be nine digits."] }));

        app.MapGet("portal/noname/organizations/vat/{vat}", (string vat) => Store.Organizations.Any(o => o.Vat == vat));

        app.MapGet("portal/noname/registration/registered-user/{partyId:int}", (int partyId) => Store.Users.FirstOrDefault(u => u.Id == partyId) is { } user
            ? Results.Ok(new RegisteredUserInfoDto { PartyId = user.Id, Name = user.Name, OrganizationId = user.OrganizationId }) : Results.NotFound());

        app.MapGet("portal/noname/registration/registrationnumbertypes", () => RegistrationNumberTypes);
    }

    // A user's id is its party id.
    private static UserDto AddUser(int organizationId, CreateUserDto create)
    {
        var user = new UserDto { Id = Store.Users.Max(u => u.Id) + 1, Guid = Guid.NewGuid(), OrganizationId = organizationId, Name = create.Name, Email = create.Email, IsActive = true, CreatedAt = DateTime.Now };
        Store.Users.Add(user);
        return user;
    }
}
