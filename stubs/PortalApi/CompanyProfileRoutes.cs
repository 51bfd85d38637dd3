namespace PortalApi;

public static class CompanyProfileRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
