namespace PortalApi;

public static class AttachmentRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
