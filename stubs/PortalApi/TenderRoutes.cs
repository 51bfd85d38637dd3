using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class TenderRoutes
{
    public static readonly List<TenderDto> Tenders =
    [
        new() { CustomerCode = "7c0e5b1a-3f2d-4e8a-9b61-0a4d2c8e1001", Title = "Surgical masks 2026" },
        new() { CustomerCode = "7c0e5b1a-3f2d-4e8a-9b61-0a4d2c8e1001", Title = "Vaccine cold-chain logistics" },
        new() { CustomerCode = "7c0e5b1a-3f2d-4e8a-9b61-0a4d2c8e1002", Title = "MRI scanner maintenance" },
    ];

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/noname/tenders", (string customerCode) => Tenders.Where(t => customerCode == null || t.CustomerCode == customerCode).ToList());
    }
}
