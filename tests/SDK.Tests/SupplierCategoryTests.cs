/*
 * Tests supplier categories: a category is added with its localization, assigned to supplier party
 * 3, renamed and deleted, each step checked through the category lists. A second test checks that
 * a duplicate add, an update of an unknown category and an unknown party return false, while
 * reading an unknown party throws.
 */
using PortalApi;
using SDK.Interfaces.Category;

namespace SDK.Tests;

[Collection("stand-in")]
public class SupplierCategoryTests(StandInFixture standIn)
{
    [Fact]
    public async Task CategoryIsAddedGivenToASupplierRenamedAndDeleted()
    {
        var service = standIn.Get<ISupplierCategoriesService>();
        // A new Guid as the code keeps this category apart from any other in the shared back end.
        var code = Guid.NewGuid().ToString();

        Assert.True(await service.AddSupplierCategoryLocalizations(new() { Code = code, Name = "Surgical gloves" }, default));
        Assert.Contains(await service.GetCategories(default), c => c.Code == code && c.Name == "Surgical gloves");
        Assert.True(await service.AddCategoriesToSupplier([new() { CategoryCode = code }], 3, default));
        Assert.Contains(await service.GetCategoriesByPartyId(3, default), c => c.Code == code);
        Assert.True(await service.UpdateSupplierCategoryLocalizations(new() { Code = code, Name = "Sterile gloves" }, default));
        Assert.Contains(await service.GetCategories(default), c => c.Code == code && c.Name == "Sterile gloves");
        Assert.Contains(await service.GetCustomerLanguages(Store.Customers[1].Code, default), l => l.Code == "de");
        Assert.True(await service.DeleteSupplierCategoryLocalizations(code, default));
        // Deleting the category also drops it from party 3's assigned categories.
        Assert.DoesNotContain(await service.GetCategoriesByPartyId(3, default), c => c.Code == code);
    }

    [Fact]
    public async Task RefusedWritesAnswerFalseAndAFailedReadThrows()
    {
        var service = standIn.Get<ISupplierCategoriesService>();
        var code = Guid.NewGuid().ToString();

        Assert.True(await service.AddSupplierCategoryLocalizations(new() { Code = code, Name = "Bandages" }, default));
        // Adding the same code a second time is refused.
        Assert.False(await service.AddSupplierCategoryLocalizations(new() { Code = code, Name = "Bandages again" }, default));
        Assert.False(await service.UpdateSupplierCategoryLocalizations(new() { Code = Guid.NewGuid().ToString(), Name = "Nobody" }, default));
        Assert.False(await service.AddCategoriesToSupplier([new() { CategoryCode = code }], 999, default));
        // Reads fail by throwing a plain Exception with a generic message, unlike refused writes,
        // which return false.
        var error = await Assert.ThrowsAsync<Exception>(() => service.GetCategoriesByPartyId(999, default));
        Assert.Equal("An error occurred while fetching data.", error.Message);
    }
}
