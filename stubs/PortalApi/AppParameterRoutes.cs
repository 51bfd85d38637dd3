namespace PortalApi;

public static class AppParameterRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
