/*
 * Checks that IBillingService lists a party's applications only under the customer code they were
 * added with. Party 7001 starts with none; after an application is added to
 * BillingRoutes.Applications for the first customer, it appears for that customer but not for the
 * second.
 */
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

        Assert.Empty(await billing.GetApplicationsByPartyIdAndCustomerCode(partyId, Store.Customers[0].Code));

        BillingRoutes.Applications.Add(new ApplicationDto { PartyId = partyId, CustomerCode = Store.Customers[0].Code, Name = "e-Procurement" });

        var application = Assert.Single(await billing.GetApplicationsByPartyIdAndCustomerCode(partyId, Store.Customers[0].Code));
        Assert.Equal("e-Procurement", application.Name);
        Assert.Empty(await billing.GetApplicationsByPartyIdAndCustomerCode(partyId, Store.Customers[1].Code));
    }
}
