namespace PortalApi;

public static class MessageRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
