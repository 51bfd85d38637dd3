/*
 * Tests scoring categories: a category is created for a customer, checked, renamed through its
 * localizations, used for two score entries on the same party and identifier, and deleted along
 * with its entries. A second test checks that refused writes return null or false while a failed
 * read throws.
 */
using PortalApi;
using SDK.Interfaces.Scoring;

namespace SDK.Tests;

[Collection("stand-in")]
public class ScoringTests(StandInFixture standIn)
{
    [Fact]
    public async Task CategoryIsCreatedScoredRenamedAndDeleted()
    {
        var service = standIn.Get<IScoringCategoryService>();
        // A fresh customer code keeps this customer's category list down to the one category
        // created here.
        var customer = Guid.NewGuid();

        var category = await service.CreateNewCategoryScoring(new() { CustomerCode = customer, Name = "Delivery time" }, default);
        Assert.True(await service.CheckScoringCategoryExists(category.Code, default));
        // The rename goes through UpdateLocalizations, and the category list then shows the new
        // name.
        Assert.True(await service.UpdateLocalizations(new() { Code = category.Code, CustomerCode = customer, Name = "Delivery speed" }, default));
        Assert.Equal("Delivery speed", Assert.Single(await service.GetScoringCategories(customer, default)).Name);
        Assert.Contains(await service.GetCustomerLanguages(Store.Customers[0].Code, default), l => l.Code == "el");

        Assert.True(await service.UpdateScoringEntries([new() { PartyId = 3, OrganizationIdentifier = "090000002", ScoringCategoryCode = category.Code, Score = 4 }], default));
        // Writing again for the same party, identifier and category replaces the score, so one
        // entry with 5 remains rather than two.
        Assert.True(await service.UpdateScoringEntries([new() { PartyId = 3, OrganizationIdentifier = "090000002", ScoringCategoryCode = category.Code, Score = 5 }], default));
        Assert.Equal(5, Assert.Single(await service.GetScoringEntries(3, default, "090000002"), e => e.ScoringCategoryCode == category.Code).Score);

        Assert.True(await service.DeleteScoringCategory(category.Code.ToString(), default));
        Assert.False(await service.CheckScoringCategoryExists(category.Code, default));
        // Deleting the category also removes its entries from party 3.
        Assert.DoesNotContain(await service.GetScoringEntries(3, default), e => e.ScoringCategoryCode == category.Code);
    }

    [Fact]
    public async Task RefusedWritesAnswerFalseOrNullAndAFailedReadThrows()
    {
        var service = standIn.Get<IScoringCategoryService>();

        // A create request with no Name returns null.
        Assert.Null(await service.CreateNewCategoryScoring(new() { CustomerCode = Guid.NewGuid() }, default));
        Assert.False(await service.UpdateLocalizations(new() { Code = Guid.NewGuid(), Name = "Nobody" }, default));
        Assert.False(await service.UpdateScoringEntries([new() { PartyId = 3, ScoringCategoryCode = Guid.NewGuid(), Score = 1 }], default));
        // Reads fail by throwing a plain Exception with a generic message, while refused writes
        // return false or null.
        var error = await Assert.ThrowsAsync<Exception>(() => service.GetScoringEntries(999, default));
        Assert.Equal("An error occurred while fetching data.", error.Message);
    }
}
