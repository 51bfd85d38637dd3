/*
 * Checks that the public tender search filtered by the second customer's code returns only that
 * customer's tenders, includes a known one, and returns fewer than the unfiltered search.
 */
using PortalApi;
using SDK.Interfaces.Tender;
using VeldaBex.PortalService.Dtos.Filter;

namespace SDK.Tests;

[Collection("stand-in")]
public class TenderTests(StandInFixture standIn)
{
    [Fact]
    public async Task PublicTendersAreFoundByCustomerCode()
    {
        var tenders = standIn.Get<ITenderService>();

        var all = await tenders.GetPublicTenders(default);
        var found = await tenders.GetPublicTenders(default, new TenderSearchDtoCriteria { CustomerCode = Store.Customers[1].Code });

        Assert.Contains(found, t => t.Title == "MRI scanner maintenance");
        Assert.All(found, t => Assert.Equal(Store.Customers[1].Code, t.CustomerCode));
        Assert.True(found.Count < all.Count);
    }
}
