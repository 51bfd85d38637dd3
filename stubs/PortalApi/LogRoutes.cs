namespace PortalApi;

public static class LogRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
