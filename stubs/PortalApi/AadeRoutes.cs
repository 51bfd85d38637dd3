namespace PortalApi;

public static class AadeRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
