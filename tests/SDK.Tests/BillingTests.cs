using Billing.API.DTOs.Models;
using PortalApi;
using SDK.Interfaces.Billing;

namespace SDK.Tests;

[Collection("stand-in")]
public class BillingTests(StandInFixture standIn)
{
    [Fact]
    public async Task PartyHasNoPaidApplicationUntilOneIsAdded()
    {
        var billing = standIn.Get<IBillingService>();
        const int partyId = 7001;

        Assert.Empty(await billing.GetApplicationsByPartyIdAndCustomerCode(partyId, "MOH"));

        BillingRoutes.Applications.Add(new ApplicationDto { PartyId = partyId, CustomerCode = "MOH", Name = "e-Procurement" });

        var application = Assert.Single(await billing.GetApplicationsByPartyIdAndCustomerCode(partyId, "MOH"));
        Assert.Equal("e-Procurement", application.Name);
        Assert.Empty(await billing.GetApplicationsByPartyIdAndCustomerCode(partyId, "NGH"));
    }
}
