using System.Net.Http.Json;
using Billing.API.DTOs.Models;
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

        var client = standIn.Get<IHttpClientFactory>().CreateClient("GatewayClient");
        var added = await client.PostAsJsonAsync("billing-api/Applications", new ApplicationDto { PartyId = partyId, CustomerCode = "MOH", Name = "e-Procurement" });
        added.EnsureSuccessStatusCode();

        var application = Assert.Single(await billing.GetApplicationsByPartyIdAndCustomerCode(partyId, "MOH"));
        Assert.Equal("e-Procurement", application.Name);
        Assert.Empty(await billing.GetApplicationsByPartyIdAndCustomerCode(partyId, "NGH"));
    }
}
