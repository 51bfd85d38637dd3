namespace PortalApi;

public static class SupplierCategoryRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
