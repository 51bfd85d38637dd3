/*
 * Serves fixed app parameters by name and a client-credentials token whose reply, unlike OAuth
 * 2.0, lacks token_type.
 */
namespace PortalApi;

public static class AppParameterRoutes
{
    static readonly Dictionary<string, Dictionary<string, string>> Parameters = new()
    {
        ["Smtp"] = new() { ["Host"] = "smtp.portal.example", ["Port"] = "587" },
        ["Storage"] = new() { ["Container"] = "attachments", ["MaxFileSizeMb"] = "20" },
    };

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/noname/AppParameters/get/{name}", (string name) =>
            Parameters.TryGetValue(name, out var values) ? Results.Ok(values) : Results.NotFound());

        // Sign-in stand-in: issues a token only to the client configured as SignIn:ClientId / SignIn:ClientSecret.
        app.MapPost("realms/{realm}/protocol/openid-connect/token", async (HttpRequest request) =>
        {
            var form = request.HasFormContentType ? await request.ReadFormAsync() : FormCollection.Empty;
            var clientId = app.Configuration["SignIn:ClientId"];
            var granted = clientId != null && form["grant_type"] == "client_credentials"
                && form["client_id"] == clientId && form["client_secret"] == app.Configuration["SignIn:ClientSecret"];
            return granted ? Results.Ok(new Dictionary<string, string> { ["access_token"] = Guid.NewGuid().ToString("N") }) : Results.Unauthorized();
        });
    }
}
