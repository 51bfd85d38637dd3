namespace PortalApi;

public static class RegistrationRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
