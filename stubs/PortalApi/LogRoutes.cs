using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class LogRoutes
{
    public static readonly List<LogDto> Logs = [];

    public static void Map(WebApplication app)
    {
        app.MapPost("portal/noname/log/PostLog", (LogDto log) =>
        {
            Logs.Add(log);
            Console.WriteLine($"[portal log] {log.Message}");
        });
    }
}
