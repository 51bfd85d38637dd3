namespace PortalApi;

public static class TenderRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
