/*
 * Covers the organization service using organizations created through RegistrationTests.Register:
 * counting, reading by id and VAT, services, roles and categories, renaming, search, deactivation,
 * CSV export, user counts and deletion. Further tests follow an invitation through to registration
 * and check that unknown ids, codes and VAT numbers make reads throw and writes return false.
 */
using PortalApi;
using SDK.Interfaces.Organization;
using SDK.Interfaces.User;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;

namespace SDK.Tests;

[Collection("stand-in")]
public class OrganizationTests(StandInFixture standIn)
{
    [Fact]
    public async Task ManagesAnOrganizationFromRegistrationToDeletion()
    {
        var organizations = standIn.Get<IOrganizationService>();
        var today = DateTime.Today;
        // The count before uses today as both bounds and the count after leaves the upper bound
        // open; the new registration must add exactly one, such as 12 before and 13 after.
        var suppliersBefore = await organizations.GetOrganizationSupplierCount(default, today, today);
        var org = await RegistrationTests.Register(standIn, "Panacea Labs");
        Assert.Equal(suppliersBefore + 1, await organizations.GetOrganizationSupplierCount(default, today, null));
        var read = await organizations.GetOrganizationById(org.id, default);
        // Passing the VAT read by the first call must still find the same organization.
        Assert.Equal(read.Name, (await organizations.GetOrganizationById(org.id, default, read.Vat)).Name);
        Assert.Equal("Panacea Labs", (await organizations.GetViewOrganizationById(org.id, default)).Name);
        Assert.Equal(org.adminpartyid, (await organizations.GetOrganizationAdministrator(org.id, default)).Id);
        Assert.True((await organizations.GetOrganizationById(await organizations.GetAdministrationId(default), default)).IsAdministration);
        Assert.Equal(Store.Customers[0].Code, await organizations.GetGlobalDirectoryCustomerCode());

        await standIn.Get<IUserService>().SaveCustomerUserGroup(org.adminpartyid, "SUPPLIER_FILES");
        // Without extra arguments the call lists two services with no roles loaded; with 2 and
        // true it returns one service whose only role is File uploader.
        Assert.Equal([null, null], (await organizations.GetServicesAsync(org.id, default)).Select(s => s.Roles));
        Assert.Equal("File uploader", Assert.Single(Assert.Single(await organizations.GetServicesAsync(org.id, default, 2, true)).Roles).Name);
        Assert.Equal(3, (await organizations.GetRolesAsync(org.id, default)).Count);
        Assert.Equal(["SURG", "CARD"], (await organizations.GetHospitalCategoriesAsync(2, default)).Select(c => c.Code));
        Assert.Equal(2, (await organizations.GetCpvCategoriesAsync(3, default, "33")).Count);

        Assert.True(await organizations.UpdateOrganizationAsync(org.id, new PatchOrganizationDto { Name = "Panacea Laboratories" }, default));
        // Search must match on a partial name regardless of case: "panacea lab" finds "Panacea
        // Laboratories".
        var found = await organizations.GetOrganizationsAsync(new OrganizationDtoCriteriaNew { SearchText = "panacea lab" }, default);
        Assert.Equal("Panacea Laboratories", Assert.Single(found).Name);
        Assert.True(await organizations.SetActiveStatusAsync(new SetOrganizationsStatusDto { OrganizationIds = [org.id], IsActive = false }, default));
        Assert.False((await organizations.GetOrganizationById(org.id, default)).IsActive);
        // The export is CSV text with a header row, one line per match, the name in quotes and a
        // trailing newline; the filter keeps only inactive matches.
        var csv = await new StreamReader(await organizations.ExportOrganizationsAsync(new ExportOrganizationsDtoCriteria { SearchText = "panacea", IsActive = false }, default)).ReadToEndAsync();
        Assert.Equal($"Id,Name,Vat,IsActive\n{org.id},\"Panacea Laboratories\",{read.Vat},False\n", csv);
        var counts = await organizations.GetCountsAsync(org.id, default);
        // A newly registered organization has exactly one user, its admin, who counts as active.
        Assert.Equal((1, 1), (counts.Users, counts.ActiveUsers));

        Assert.True(await organizations.DeleteOrganizationAsync(org.id, default));
        Assert.Empty(await organizations.GetOrganizationsAsync(new OrganizationDtoCriteriaNew { SearchText = "panacea lab" }, default));
        // A second delete of the same id returns false instead of throwing.
        Assert.False(await organizations.DeleteOrganizationAsync(org.id, default));
    }

    [Fact]
    public async Task InvitedSupplierOpensItsInvitationAndThenRegisters()
    {
        var organizations = standIn.Get<IOrganizationService>();
        // The "N" format gives 32 hex digits with no hyphens, used as the invitation reference
        // code.
        var code = Guid.NewGuid().ToString("N");
        var vat = RegistrationTests.NewVat();
        var invited = new OrganizationDto { Name = "Chiron Optics", Vat = vat, InvitationReferenceCode = code };
        Assert.True(await organizations.InviteOrganizations(new InviteOrganizationsDto { Organizations = [invited] }, default));

        // The invitation read back by its code reports InvitationOpened as true, along with the
        // invited name and VAT.
        var invitation = await organizations.GetOrganizationByInvitationReferenceCode(code, default);
        Assert.Equal(("Chiron Optics", vat, true), (invitation.Name, invitation.Vat, invitation.InvitationOpened));
        // The code counts as registered only once an organization with the invited VAT has been
        // created.
        Assert.False(await organizations.AlreadyRegisteredOrganizationCheck(code));
        await RegistrationTests.Register(standIn, "Chiron Optics", vat);
        Assert.True(await organizations.AlreadyRegisteredOrganizationCheck(code));
    }

    [Fact]
    public async Task UnknownOrganizationsAndInvitationsAreErrors()
    {
        var organizations = standIn.Get<IOrganizationService>();
        var unknown = await Assert.ThrowsAsync<Exception>(() => organizations.GetOrganizationById(99999, default));
        Assert.Equal("An error occurred while fetching data.", unknown.Message);
        await Assert.ThrowsAsync<Exception>(() => organizations.GetOrganizationByInvitationReferenceCode("no-such-code", default));
        // A VAT that does not belong to organization 3 makes the lookup throw even though the id
        // exists.
        await Assert.ThrowsAsync<Exception>(() => organizations.GetOrganizationById(3, default, "000000000"));
        Assert.False(await organizations.UpdateOrganizationAsync(99999, new PatchOrganizationDto { Name = "x" }, default));
        // One unknown id fails the whole status change: false is returned and organization 3 stays
        // active.
        Assert.False(await organizations.SetActiveStatusAsync(new SetOrganizationsStatusDto { OrganizationIds = [3, 99999], IsActive = false }, default));
        Assert.True((await organizations.GetOrganizationById(3, default)).IsActive);
    }
}
