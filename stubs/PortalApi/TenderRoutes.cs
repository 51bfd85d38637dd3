using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class TenderRoutes
{
    public static readonly List<TenderDto> Tenders =
    [
        new() { CustomerCode = "MOH", Title = "Surgical masks 2026" },
        new() { CustomerCode = "MOH", Title = "Vaccine cold-chain logistics" },
        new() { CustomerCode = "NGH", Title = "MRI scanner maintenance" },
    ];

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/noname/tenders", (string customerCode) => Tenders.Where(t => customerCode == null || t.CustomerCode == customerCode).ToList());
    }
}
