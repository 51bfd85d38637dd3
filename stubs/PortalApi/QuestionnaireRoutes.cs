namespace PortalApi;

public static class QuestionnaireRoutes
{
    public static void Map(WebApplication app)
    {
    }
}
