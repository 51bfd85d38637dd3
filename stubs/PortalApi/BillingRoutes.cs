namespace PortalApi;

public static class BillingRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
