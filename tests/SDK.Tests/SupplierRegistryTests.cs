/*
 * Follows one supplier registry through creation with an "el" localization, renaming, an
 * organization's registration and approval, counting, and attachment upload and deletion.
 */
using SDK.Interfaces.SupplierRegistries;

namespace SDK.Tests;

[Collection("stand-in")]
public class SupplierRegistryTests(StandInFixture standIn)
{
    [Fact]
    public async Task RegistryIsCreatedRenamedJoinedCountedAndGivenFiles()
    {
        var service = standIn.Get<ISupplierRegistriesService>();

        var registry = await service.CreateSupplierRegistry(new() { Name = "Dialysis suppliers", Localizations = [new() { LanguageCode = "el", Name = "Προμηθευτές αιμοκάθαρσης" }] });
        // Asking in "el" returns the localized name, while "en" below returns the base Name.
        Assert.Contains(await service.GetSupplierRegistries("el"), r => r.Code == registry.Code && r.Name == "Προμηθευτές αιμοκάθαρσης");
        Assert.Contains(await service.GetSuppliersRegistriesLocalization("el"), l => l.SupplierRegistryCode == registry.Code);
        registry.Name = "Renal care suppliers";
        Assert.True(await service.UpdateSupplierRegistry(registry));
        Assert.Contains(await service.GetSupplierRegistries("en"), r => r.Code == registry.Code && r.Name == "Renal care suppliers");

        // Registration takes a list and returns one entry per request; a single request is made
        // here.
        var registration = Assert.Single(await service.CreateSupplierRegistration([new() { SupplierRegistryCode = registry.Code, OrganizationId = 3 }]));
        Assert.Contains(await service.GetSupplierRegistrations(), r => r.Code == registry.Code);
        registration.IsApproved = true;
        // The update returns the stored registration, whose IsApproved reflects the change.
        Assert.True((await service.UpdatSupplierRegistration(registration)).IsApproved);
        Assert.Equal(3, Assert.Single(await service.GetRegisteredOrganizations(registry.Code)).OrganizationId);
        // Counts are keyed by registry code; one registration that is approved gives (1, 1).
        var counts = (await service.GetRegistryCounts([registry.Code]))[registry.Code];
        Assert.Equal((1, 1), (counts.Registrations, counts.Approved));

        var file = Assert.Single(await service.SaveSupplierRegistryAttachments([new() { SupplierRegistryCode = registry.Code, FileName = "terms.pdf", Content = [1, 2, 3] }]));
        Assert.Equal([1, 2, 3], Assert.Single(await service.GetRegistryAttachments(registry.Code)).Content);
        Assert.True(await service.DeleteRegistryAttachment(file.Id));
        Assert.Empty(await service.GetRegistryAttachments(registry.Code));
        // Deleting an attachment that is already gone returns false.
        Assert.False(await service.DeleteRegistryAttachment(file.Id));
    }
}
