namespace PortalApi;

public static class EmailRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
