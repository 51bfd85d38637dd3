using Billing.API.DTOs.Models;

namespace PortalApi;

// Billing stand-in: answers "no paid application" for every party unless a test adds one.
public static class BillingRoutes
{
    public static readonly List<ApplicationDto> Applications = [];

    public static void Map(WebApplication app)
    {
        app.MapGet("billing-api/Applications/GetApplications/{partyId:int}/{customerCode}", (int partyId, string customerCode) =>
            Applications.Where(a => a.PartyId == partyId && a.CustomerCode == customerCode).ToList());

        // Only tests call this: the SDK has no call that adds an application.
        app.MapPost("billing-api/Applications", (ApplicationDto application) =>
        {
            Applications.Add(application);
            return Results.Ok(application);
        });
    }
}
