namespace PortalApi;

public static class UserRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
