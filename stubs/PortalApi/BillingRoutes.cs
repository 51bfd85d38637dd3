using Billing.API.DTOs.Models;

namespace PortalApi;

// Billing stand-in: answers "no paid application" for every party unless a test adds one.
public static class BillingRoutes
{
    // Starts empty; only a test's own code adds to it.
    public static readonly List<ApplicationDto> Applications = [];

    public static void Map(WebApplication app)
    {
        app.MapGet("billing-api/Applications/GetApplications/{partyId:int}/{customerCode}", (int partyId, string customerCode) =>
            Applications.Where(a => a.PartyId == partyId && a.CustomerCode == customerCode).ToList());
    }
}
