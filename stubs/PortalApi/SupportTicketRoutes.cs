using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class SupportTicketRoutes
{
    public static readonly List<SupportTicketDto> Tickets =
    [
        new() { PartyId = 3, Subject = "Cannot upload ISO certificate", CreatedAt = new DateTime(2025, 4, 2, 9, 30, 0) },
        new() { PartyId = 3, Subject = "Wrong CPV category shown", CreatedAt = new DateTime(2025, 9, 14, 16, 5, 0) },
        new() { PartyId = 2, Subject = "Add a new buyer user", CreatedAt = new DateTime(2025, 10, 1, 11, 0, 0) },
    ];

    public static void Map(WebApplication app)
    {
        // CreatedFrom arrives as ToQueryString formats a DateTime (yyyy-MM-ddTHH:mm:ss).
        app.MapGet("portal/supporttickets", (int? partyId, DateTime? createdFrom) =>
            Tickets.Where(t => (partyId == null || t.PartyId == partyId) && (createdFrom == null || t.CreatedAt >= createdFrom)).ToList());
    }
}
