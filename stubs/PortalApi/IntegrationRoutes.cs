namespace PortalApi;

public static class IntegrationRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
