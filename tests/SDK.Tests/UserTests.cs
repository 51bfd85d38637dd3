using SDK.Interfaces.Organization;
using SDK.Interfaces.Registration;
using SDK.Interfaces.User;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;

namespace SDK.Tests;

[Collection("stand-in")]
public class UserTests(StandInFixture standIn)
{
    [Fact]
    public async Task ManagesAUserFromRegistrationToDeletion()
    {
        var users = standIn.Get<IUserService>();
        var today = DateTime.Today;
        // Taken before registering so that the later count can be compared as a delta.
        var countBefore = await users.GetOrganizationRegisteredUserCount(default, today, null);
        var org = await RegistrationTests.Register(standIn, "Hygeia Medical");
        var created = await standIn.Get<IRegistrationService>().CreateUserAsync(new CreateUserDto { OrganizationId = org.id, Name = "Sofia Orders", Email = "orders@hygeia.example" }, default);
        // Registration adds the organization's admin user (see the second test), and
        // CreateUserAsync adds another, so two users registered today.
        Assert.Equal(countBefore + 2, await users.GetOrganizationRegisteredUserCount(default, today, today));
        // A range that ends ten years back is expected to count nobody.
        Assert.Equal(0, await users.GetOrganizationRegisteredUserCount(default, null, today.AddYears(-10)));
        // The create result carries only an id, so the user's Guid is read from the organization
        // listing.
        var guid = (await users.GetUsersByOrgIdAsync(org.id.ToString(), null, default)).Single(u => u.Id == created.id).Guid.ToString();

        var groups = await users.GetCustomerUserGroups(org.id, default);
        Assert.All(groups, g => Assert.Null(g.CustomerCode));
        Assert.Empty(await users.GetUserServicesAsync(created.id, default));
        // Saving the SUPPLIER group is what grants the Messages service; before this the user had
        // none.
        Assert.True(await users.SaveCustomerUserGroup(created.id, "SUPPLIER"));
        Assert.Equal(["Messages"], (await users.GetUserServicesAsync(created.id, default)).Select(s => s.Name));
        // This patch also reassigns the group, which swaps the granted service to Attachments.
        Assert.True(await users.UpdateUserNewAsync(created.id, "SUPPLIER_FILES", new PatchUserDto { Name = "Sofia Files" }, default));
        Assert.Equal("Attachments", Assert.Single(await users.GetUserServicesAsync(created.id, default, 2)).Name);

        Assert.True(await users.UpdateUserAsync(created.id, new PatchUserDto { Name = "Sofia Stock" }, default));
        // The lowercase search text still matches "Sofia Stock", so the search is expected to
        // ignore case.
        var page = await users.GetUsersAsync(new UserDtoCriteria { OrganizationId = org.id, SearchText = "stock" }, default);
        Assert.Equal((1, "Sofia Stock"), (page.TotalCount, page.Items[0].Name));

        Assert.True(await users.CredentialResetAsync(created.id, default));
        Assert.True(await users.AcceptTermsNewPortalAsync(Guid.Parse(guid), default));
        var read = (await users.GetUserDtoByGuid(guid, default)).UserDto;
        // The reset and the Guid-based terms acceptance both show on the read user, and it is
        // still active.
        Assert.True(read.CredentialsReset && read.AcceptedTerms && read.IsActive);

        Assert.True(await users.SetActiveStatusAsync(new SetUsersStatusDto { UserIds = [created.id], IsActive = false }, default));
        var inactive = await users.GetUserDtoByGuid(guid, default);
        // Looking up a deactivated user returns an error result rather than throwing.
        Assert.Equal((true, "Errorlogin"), (inactive.HasError, inactive.ErrorMessage));

        Assert.True(await users.DeleteUserAsync(created.id, default));
        Assert.DoesNotContain(await users.GetUsersByOrgIdAsync(org.id.ToString(), null, default), u => u.Id == created.id);
        // Deletion is not repeatable: the second call reports false.
        Assert.False(await users.DeleteUserAsync(created.id, default));
    }

    [Fact]
    public async Task UserListLeavesOutStatusWhileOrganizationUsersFilterOnIt()
    {
        var users = standIn.Get<IUserService>();
        var org = await RegistrationTests.Register(standIn, "Iaso Devices");
        var criteria = new UserDtoCriteria { OrganizationId = org.id, Status = false };

        // GetUsersAsync ignores Status = false here and still lists the active admin.
        var listed = await users.GetUsersAsync(criteria, default);
        Assert.Equal(org.adminpartyid, Assert.Single(listed.Items).Id);
        Assert.Empty(await users.GetUsersByOrgIdAsync(org.id.ToString(), criteria, default));
        // The organization comes from the id argument, so a criteria with only Status still finds
        // the admin.
        Assert.Single(await users.GetUsersByOrgIdAsync(org.id.ToString(), new UserDtoCriteria { Status = true }, default));
        Assert.Empty((await users.GetUsersAsync(new UserDtoCriteria { OrganizationId = org.id, SearchText = "nobody" }, default)).Items);
    }

    [Fact]
    public async Task BadGuidsAndUnknownUsersAreErrors()
    {
        var users = standIn.Get<IUserService>();
        var bad = await users.GetUserDtoByGuid("not-a-guid", default);
        Assert.True(bad.HasError);
        Assert.Contains("Guid", bad.ErrorMessage);
        // An unknown user id throws a plain Exception with a fixed message, unlike the Guid
        // lookup's error result.
        var unknown = await Assert.ThrowsAsync<Exception>(() => users.GetUserServicesAsync(99999, default));
        Assert.Equal("An error occurred while fetching data.", unknown.Message);
        // Updates and group saves for unknown targets return false instead of throwing.
        Assert.False(await users.UpdateUserAsync(99999, new PatchUserDto { Name = "x" }, default));
        Assert.False(await users.SaveCustomerUserGroup(1, "NO_SUCH_GROUP"));
    }
}
