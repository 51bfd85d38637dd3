namespace PortalApi;

public static class SupportTicketRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
