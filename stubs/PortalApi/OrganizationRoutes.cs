namespace PortalApi;

public static class OrganizationRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
