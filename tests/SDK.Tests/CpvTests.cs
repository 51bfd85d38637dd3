/*
 * Checks ICpvService reads and registrations for organization 3. The first test finds the master
 * named Medical equipment and reads its one child in Greek and English. It then registers that
 * child, checks that the child shows among the selections and that the master's count rises by
 * exactly one, and deletes it; a second delete must then return false. The second test checks that
 * an old selection is absent from the current selections and that party 999 is refused on both
 * registration and selection reads.
 */
using SDK.Interfaces.Cpv;

namespace SDK.Tests;

[Collection("stand-in")]
public class CpvTests(StandInFixture standIn)
{
    [Fact]
    public async Task SupplierRegistersACategoryThatIsSelectedAndCountedThenDeletesIt()
    {
        var service = standIn.Get<ICpvService>();
        var master = Assert.Single(await service.GetMasterCPVCategories("en", default), c => c.Name == "Medical equipment");
        // The search text is upper case while the name is not, so this match requires the search
        // to ignore case.
        Assert.Equal(["Medical equipment"], await service.GetMasterCateroriesBySearch("EQUIP", "en", default));
        var child = Assert.Single(await service.GetCPVCategories(master.CpvCode, "el", null, default));
        Assert.Equal("Ιατρικές συσκευές", child.Name);
        // With 3 in place of null, the same master yields a different single child, named Medical
        // consumables.
        Assert.Equal("Medical consumables", Assert.Single(await service.GetCPVCategories(master.CpvCode, "en", 3, default)).Name);
        Assert.Contains(await service.GetCustomerCPVCategories("en", default), c => c.CategoryCPVCode == child.CategoryCPVCode && c.Name == "Medical devices");
        // Picks this master's count from the per-master counts; Single throws if the master
        // appears zero times or more than once.
        int Count(List<VeldaBex.PortalService.Dtos.MasterCPVCategoryRegistrationCountDto> counts) => counts.Single(c => c.CpvCode == master.CpvCode).Count;
        // Taking the count before registering lets the check after registering hold whatever
        // registrations earlier tests left for organization 3.
        var before = Count(await service.GetMasterCategoryRegistrationCounts(3, default));

        var registered = await service.CreateSupplierCPVCategoryRegistration(new() { OrganizationId = 3, CategoryCPVCodes = [child.CategoryCPVCode] }, default);
        Assert.Equal(child.CategoryCPVCode, Assert.Single(registered).CategoryCPVCode);
        Assert.Contains(await service.GetSelectedCpvCategoriesByPartyId(3, "en", default), c => c.Name == "Medical devices");
        Assert.Equal(before + 1, Count(await service.GetMasterCategoryRegistrationCounts(3, default)));

        Assert.True(await service.DeleteSupplierCPVCategoryRegistration(child.CategoryCPVCode, 3, default));
        Assert.DoesNotContain(await service.GetSelectedCpvCategoriesByPartyId(3, "en", default), c => c.CategoryCPVCode == child.CategoryCPVCode);
        // The registration is already gone, so repeating the delete must return false.
        Assert.False(await service.DeleteSupplierCPVCategoryRegistration(child.CategoryCPVCode, 3, default));
    }

    [Fact]
    public async Task RetiredCodesAreOldSelectionsAndUnknownPartiesAreRefused()
    {
        var service = standIn.Get<ICpvService>();
        var old = Assert.Single(await service.GetSelectedOldCpvCategoriesByPartyId(3, "en", default));
        Assert.Equal("Medical clothing", old.Name);
        Assert.DoesNotContain(await service.GetSelectedCpvCategoriesByPartyId(3, "en", default), c => c.CategoryCPVCode == old.CategoryCPVCode);

        var master = (await service.GetMasterCPVCategories(null, default))[0];
        // 999 is used as an organization id expected not to exist, so registering a category for
        // it must throw.
        await Assert.ThrowsAsync<Exception>(() => service.CreateSupplierCPVCategoryRegistration(new() { OrganizationId = 999, CategoryCPVCodes = [master.CategoryCPVCode] }, default));
        var error = await Assert.ThrowsAsync<Exception>(() => service.GetSelectedCpvCategoriesByPartyId(999, "en", default));
        Assert.Equal("An error occurred while fetching data.", error.Message);
    }
}
