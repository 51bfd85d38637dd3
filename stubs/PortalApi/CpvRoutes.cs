namespace PortalApi;

public static class CpvRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
