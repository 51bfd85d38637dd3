namespace PortalApi;

public static class ScoringRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
