/*
 * Tests organization and user registration and provides the helpers that other test classes use to
 * create organizations. NewVat hands out distinct nine-digit numbers and Register builds an
 * organization with an admin user from a name. The tests check VAT lookups, duplicate refusal,
 * user creation and the message for a malformed number.
 */
using SDK.Dtos;
using SDK.Interfaces.Registration;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;

namespace SDK.Tests;

[Collection("stand-in")]
public class RegistrationTests(StandInFixture standIn)
{
    /// <summary>
    /// Shared by all tests and starting at 610000000, so each NewVat result has nine digits; the
    /// first call returns 610000001.
    /// </summary>
    private static int lastVat = 610000000;

    /// <summary>
    /// Interlocked.Increment keeps the numbers distinct even when called from several threads at
    /// once.
    /// </summary>
    public static string NewVat() => Interlocked.Increment(ref lastVat).ToString();

    // Registers a new supplier organization with its admin user, as the registration pages do.
    public static Task<OrganizationCreationResponseDto> Register(StandInFixture standIn, string name, string vat = null) =>
        standIn.Get<IRegistrationService>().CreateOrganizationAsync(new CreateOrganizationDto
        {
            Name = name, Vat = vat ?? NewVat(), Admin = new CreateUserDto { Name = name + " admin", Email = "admin@" + name.Replace(" ", "") + ".example" },
        }, default);

    [Fact]
    public async Task RegistersAnOrganizationWithItsAdminAndUsers()
    {
        var registration = standIn.Get<IRegistrationService>();
        var vat = NewVat();
        Assert.False(await registration.CheckIfOrganizationExistsByVAT(vat));

        var created = await Register(standIn, "Asklepios Supplies", vat);
        Assert.True(created.success);
        Assert.True(await registration.CheckIfOrganizationExistsByVAT(vat));
        // CheckVatAsync must report success and find the new organization as the only match for
        // its number.
        var check = await registration.CheckVatAsync(new VatDtoCriteria { RegistrationNumber = vat }, default);
        Assert.True(check.Success);
        Assert.Equal(created.id, Assert.Single(check.Data).Id);
        var admin = await registration.GetRegisterUserInfo(created.adminpartyid, default);
        Assert.Equal(("Asklepios Supplies admin", created.id), (admin.Name, admin.OrganizationId));

        // A user created for the new organization can be read back by the id in the response.
        var user = await registration.CreateUserAsync(new CreateUserDto { OrganizationId = created.id, Name = "Petros Clerk", Email = "clerk@asklepios.example" }, default);
        Assert.True(user.success);
        Assert.Equal("Petros Clerk", (await registration.GetRegisterUserInfo(user.id, default)).Name);
        Assert.Contains(await registration.GetRegistrationNumberTypes(default), t => t.Code == "VAT");
    }

    [Fact]
    public async Task RefusesMalformedNumbersDuplicateVatsAndUnknownOrganizations()
    {
        var registration = standIn.Get<IRegistrationService>();
        var malformed = await registration.CheckVatAsync(new VatDtoCriteria { RegistrationNumber = "12AB" }, default);
        Assert.False(malformed.Success);
        Assert.Equal("The registration number must be nine digits.", malformed.Data[0].Description);

        var vat = NewVat();
        Assert.True((await Register(standIn, "First Holder", vat)).success);
        // A second organization with the same VAT is refused with success false and id 0.
        var second = await Register(standIn, "Second Holder", vat);
        Assert.Equal((false, 0), (second.success, second.id));

        // Creating a user for an unknown organization returns null rather than a failed response.
        Assert.Null(await registration.CreateUserAsync(new CreateUserDto { OrganizationId = 99999, Name = "Nobody" }, default));
    }
}
