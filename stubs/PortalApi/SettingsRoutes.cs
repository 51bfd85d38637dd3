namespace PortalApi;

public static class SettingsRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
