/*
 * Walks one company profile through its life: create it with a Greek localization, rename it
 * through a second upsert that keeps its Code, set requirements, assign it to organization 3, then
 * delete it. After the delete, the same calls must report failure: a second delete gives false,
 * assignment gives 0 and setting requirements gives false.
 */
using SDK.Interfaces.CompanyProfiles;

namespace SDK.Tests;

[Collection("stand-in")]
public class CompanyProfileTests(StandInFixture standIn)
{
    [Fact]
    public async Task ProfileIsUpsertedAssignedGivenRequirementsAndDeleted()
    {
        var service = standIn.Get<ICompanyProfilesService>();
        // A fresh customer Guid keeps the profile lists read below down to the single profile this
        // test creates.
        var customer = Guid.NewGuid();

        var profile = await service.UpsertCompanyProfilesAsync(new() { CustomerCode = customer, Name = "Manufacturer", Localizations = [new() { LanguageCode = "el", Name = "Κατασκευαστής" }] });
        // Asking in el returns the localized Name, while the later read with a null language
        // returns the profile's own Name.
        Assert.Equal("Κατασκευαστής", Assert.Single(await service.GetCompanyProfilesByCustomerCode(customer, "el")).Name);
        Assert.Contains(await service.GetProfileLocalizations("el"), l => l.CompanyProfileCode == profile.Code);
        profile.Name = "Producer";
        Assert.Equal(profile.Code, (await service.UpsertCompanyProfilesAsync(profile)).Code);
        Assert.Equal("Producer", Assert.Single(await service.GetCompanyProfilesByCustomerCode(customer, null)).Name);

        Assert.True(await service.SetProfileRequirementsAsync([new() { LanguageCode = "en", Name = "ISO 13485 certificate" }], profile.Code.ToString()));
        Assert.True(await service.AssignProfileToOrganizationAsync(new() { OrganizationId = 3, ProfileCode = profile.Code }) > 0);
        Assert.Contains(await service.GetOrganizationRequirementsAsync("en"), r => r.OrganizationId == 3 && r.Name == "ISO 13485 certificate");

        Assert.True(await service.DeleteAsync(profile.Code));
        Assert.Empty(await service.GetCompanyProfilesByCustomerCode(customer, null));
        Assert.False(await service.DeleteAsync(profile.Code));
        Assert.Equal(0, await service.AssignProfileToOrganizationAsync(new() { OrganizationId = 3, ProfileCode = profile.Code }));
        Assert.False(await service.SetProfileRequirementsAsync([], profile.Code.ToString()));
    }
}
