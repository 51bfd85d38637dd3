/*
 * Tests the settings service: a news item is created, listed, updated and anchored, found by its
 * term code in the public news and terms lists, then deleted. Reference lists are each filtered
 * down to one known entry by code.
 */
using SDK.Interfaces.Settings;
using VeldaBex.PortalService.Dtos;

namespace SDK.Tests;

[Collection("stand-in")]
public class SettingsTests(StandInFixture standIn)
{
    [Fact]
    public async Task NewsIsCreatedReadUpdatedAndDeleted()
    {
        var settings = standIn.Get<ISettingsService>();
        var news = new InfoNewAdminDto { Title = "Maintenance window " + Guid.NewGuid(), TermCode = 7 };
        // CreateInfoNew returns the new id, which is stored on the same object so that the update
        // and delete below target this item.
        news.Id = await settings.CreateInfoNew(news);

        Assert.Contains(await settings.GetInfoNewsAsync(default), n => n.Id == news.Id && n.Title == news.Title);
        news.Title += " (moved)";
        news.IsAnchored = true;
        Assert.True(await settings.UpdateInfoNew(news, default));
        // Term code 7 must hold only this item, so both term-code lists return exactly one entry
        // and are empty after deletion.
        Assert.Equal(news.Title, Assert.Single(await settings.GetInfoPublicNewsAsync(default, 7)).Title);
        Assert.Equal(news.Title, Assert.Single(await settings.GetTermsAndConditionsAsync(default, 7)).Title);
        // After IsAnchored is set, GetAncoredTitleText returns this item.
        Assert.Equal(news.Id, (await settings.GetAncoredTitleText(default)).Id);

        Assert.True(await settings.DeleteInfoNew(news.Id));
        // A second delete of the same id returns false.
        Assert.False(await settings.DeleteInfoNew(news.Id));
        Assert.Empty(await settings.GetInfoPublicNewsAsync(default, 7));
    }

    [Fact]
    public async Task ReferenceListsAreFilteredByTheirCriteria()
    {
        var settings = standIn.Get<ISettingsService>();

        Assert.Equal("Cyprus", Assert.Single(await settings.GetCountriesAsync(new() { Code = "CY" }, default)).Name);
        Assert.Equal("Greece", Assert.Single(await settings.GetVatCountriesAsync(new() { Code = "EL" }, default)).Name);
        Assert.Equal("Europe/Athens", Assert.Single(await settings.GetTimezoneAsync(new() { Code = "Europe/Athens" }, default)).Code);
        // Null criteria give the full currency list, two entries.
        Assert.Equal(2, (await settings.GetCurrencyAsync(null, default)).Count);
        Assert.Equal("Supplier", Assert.Single(await settings.GetPartyTypeAsync(new() { Code = "SUPPLIER" }, default)).Name);
        Assert.Equal("Attachments", Assert.Single(await settings.GetServicesAsync(new() { Code = "ATTACHMENTS" }, default)).Name);
        Assert.NotNull((await settings.GetConfigurationsAsync(default)).Name);
        Assert.Contains(await settings.GetAllCpvGategoriesGroupsAsync(default), g => g.Code == "MED");
        Assert.Contains(await settings.GetAllCpvCategoriesTreeAsync(default), c => c.Code == "33000000-0");
        Assert.True(await settings.SaveConsent("NEWSLETTER"));
        // Passing false as the second argument makes the same consent call return false.
        Assert.False(await settings.SaveConsent("NEWSLETTER", false));
    }
}
