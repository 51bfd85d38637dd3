namespace PortalApi;

public static class LanguageRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
