using VeldaBex.PortalService.Dtos;

namespace PortalApi;

// Party ids are organization ids. A delete hides a message from one side only: (code, isIncoming) is kept in Deleted.
public static class MessageRoutes
{
    public static readonly List<MessageHeaderDto> Messages = [];
    public static readonly HashSet<(Guid Code, bool IsIncoming)> Deleted = [];
    public static readonly List<CustomersAttachmentDto> Attachments = [];

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/messages/organization", (bool isIncoming, int partyId, DateTime? fromDateTime) =>
            Messages.Where(m => (isIncoming ? m.RecipientPartyId : m.SenderPartyId) == partyId
                && (fromDateTime == null || m.SentAt >= fromDateTime) && !Deleted.Contains((m.Code, isIncoming))).ToList());

        app.MapGet("portal/messages/unreadMessagesCount", () => Messages.Count(m => !m.IsRead && !Deleted.Contains((m.Code, true))));

        app.MapGet("portal/customers", CustomerRoutes.Find);

        app.MapGet("portal/organizations/get-organization-of-user", (int partyID) =>
            Store.Organizations.FirstOrDefault(o => o.Id == partyID) is { } organization ? Results.Ok(OrganizationRoutes.View(organization)) : Results.NotFound());

        app.MapPost("portal/messages", (MessageHeaderDto message) =>
        {
            if (!Store.Organizations.Any(o => o.Id == message.RecipientPartyId))
            {
                return Results.NotFound();
            }
            message.Code = Guid.NewGuid();
            message.SentAt = DateTime.Now;
            message.IsRead = false;
            Messages.Add(message);
            return Results.Ok(message);
        });

        app.MapPut("portal/messages", (int partyId, MessageHeaderDto read) =>
        {
            var message = Messages.FirstOrDefault(m => m.Code == read.Code && m.RecipientPartyId == partyId);
            if (message == null)
            {
                return Results.NotFound();
            }
            message.IsRead = true;
            return Results.Ok();
        });

        app.MapDelete("portal/messages", (Guid messageCode, bool isIncoming) =>
            Messages.Any(m => m.Code == messageCode) && Deleted.Add((messageCode, isIncoming)) ? Results.Ok() : Results.NotFound());

        app.MapPost("portal/messages/messagesattachments", (List<CustomersAttachmentDto> files) =>
            files.All(f => Messages.Any(m => m.Code == f.MessageCode)) ? Results.Ok(AttachmentRoutes.Save(Attachments, files)) : Results.NotFound());

        app.MapGet("portal/messages/attachments", (Guid messageCode) =>
            Attachments.Where(a => a.MessageCode == messageCode).Select(a => new MessagesAttachmentDto { Id = a.Id, MessageCode = messageCode, FileName = a.FileName }).ToList());

        app.MapGet("portal/messages/downloadfile", (int attachementId) => AttachmentRoutes.Download(Attachments.Where(a => a.Id == attachementId)));
    }
}
