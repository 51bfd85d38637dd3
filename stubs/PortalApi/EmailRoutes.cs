using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Options;

namespace PortalApi;

// Mails are not sent: each is recorded in Outbox.
public static class EmailRoutes
{
    public static readonly List<EmailTemplateDdlDto> TemplateTypes =
    [
        new() { TemplateType = 1, Name = "Invitation" },
        new() { TemplateType = 2, Name = "Expiring files" },
    ];

    public static readonly List<EmailKeyWordDto> Keywords =
    [
        new() { TemplateTypeId = 1, Name = "{OrganizationName}" },
        new() { TemplateTypeId = 1, Name = "{InvitationLink}" },
        new() { TemplateTypeId = 2, Name = "{FileName}" },
        new() { TemplateTypeId = 2, Name = "{ExpirationDate}" },
    ];

    public static readonly List<EmailTemplateDto> Templates =
    [
        new() { Id = 1, LanguageId = 1, TemplateType = 1, Subject = "Πρόσκληση εγγραφής" },
        new() { Id = 2, LanguageId = 2, TemplateType = 1, Subject = "Invitation to register" },
        new() { Id = 3, LanguageId = 1, TemplateType = 2, Subject = "Αρχεία που λήγουν" },
        new() { Id = 4, LanguageId = 2, TemplateType = 2, Subject = "Files about to expire" },
    ];

    public static readonly List<(string To, string Subject)> Outbox = [];

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/email/templates", (int? languageId, int? templateType) =>
            Templates.Where(t => (languageId == null || t.LanguageId == languageId) && (templateType == null || t.TemplateType == templateType)).ToList());

        app.MapGet("portal/email/ddl-templates", () => TemplateTypes);

        app.MapPut("portal/email/templates", (List<EmailTemplateDto> changed) =>
        {
            if (!changed.All(c => Templates.Any(t => t.Id == c.Id)))
            {
                return Results.NotFound();
            }
            changed.ForEach(c => Templates.First(t => t.Id == c.Id).Subject = c.Subject);
            return Results.Ok();
        });

        app.MapGet("portal/email/keywords", (int templateTypeId) => Keywords.Where(k => k.TemplateTypeId == templateTypeId).ToList());

        app.MapGet("portal/email/supplierContactEmails/{partyId:int}", (int partyId) =>
            ContactEmails(partyId) is { } emails ? Results.Text(emails) : Results.NotFound());

        app.MapPost("portal/email/NotifyExpiringfiles", (NotifyExpiringFilesOptions options) =>
        {
            if (ContactEmails(options.SupplierPartyId) is not { } emails)
            {
                return Results.NotFound();
            }
            Outbox.Add((emails, options.Subject));
            return Results.Ok();
        });
    }

    // The active users' addresses of that organization, ";"-separated; null for an unknown organization.
    private static string ContactEmails(int partyId) => Store.Organizations.Any(o => o.Id == partyId)
        ? string.Join(";", Store.Users.Where(u => u.OrganizationId == partyId && u.IsActive).Select(u => u.Email)) : null;
}
