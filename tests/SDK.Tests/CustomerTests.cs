/*
 * Checks customer lookups through the shared fixture's back end: the second stored customer is
 * found by code along with its theme, and the customer and integration settings lists contain
 * known entries.
 */
using PortalApi;
using SDK.Interfaces.Customer;
using SDK.Interfaces.Integration;

namespace SDK.Tests;

[Collection("stand-in")]
public class CustomerTests(StandInFixture standIn)
{
    [Fact]
    public async Task CustomerIsFoundWithItsTheme()
    {
        var customers = standIn.Get<ICustomerService>();

        // Assert.Single inside each call also proves that the code filter matches exactly one
        // customer and exactly one theme.
        Assert.Equal("North General Hospital", Assert.Single(await customers.GetCustomersAsync(new() { Code = Store.Customers[1].Code }, default)).Name);
        Assert.Equal("Hospital green", Assert.Single(await customers.GetCustomersThemeAsync(new() { CustomerCode = Store.Customers[1].Code }, default)).Name);
        Assert.Contains(await customers.GetCustomerSettingDtos(), s => s.Name == "SupplierSelfRegistration");
    }

    [Fact]
    public async Task IntegrationSettingsAreRead()
    {
        Assert.Contains(await standIn.Get<IIntegrationService>().GetIntergationSettingssAsync(default), s => s.Name == "ERP export");
    }
}
