using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class IntegrationRoutes
{
    static readonly List<IntegrationSettingDto> Settings = [new() { Id = 1, Name = "ERP export" }, new() { Id = 2, Name = "E-procurement sync" }];

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/integration/settings", () => Settings);
    }
}
