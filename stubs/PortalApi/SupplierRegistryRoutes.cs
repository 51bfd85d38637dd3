namespace PortalApi;

public static class SupplierRegistryRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
