/*
 * Follows one message from creation to deletion: sender and recipient are looked up, the message
 * is created, found in the recipient's list, marked read, given an attachment whose bytes download
 * intact, then deleted. A unique subject and a start time one minute back keep other messages in
 * the shared back end out of the checks.
 */
using PortalApi;
using SDK.Interfaces.Messages;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;

namespace SDK.Tests;

[Collection("stand-in")]
public class MessageTests(StandInFixture standIn)
{
    [Fact]
    public async Task MessageIsSentReadWithItsAttachmentAndDeleted()
    {
        var messages = standIn.Get<IMessagesService>();
        // The "s" format gives a sortable date-time text with no time zone, used as the lower
        // bound when listing messages.
        var since = DateTime.Now.AddMinutes(-1).ToString("s");
        var subject = "Offer " + Guid.NewGuid();

        var admin = await messages.GetAdminByCustomerCodeAsync(new CustomerDtoCriteria { Code = Store.Customers[1].Code }, default);
        var sender = await messages.GetReplyOrganization(3, default);
        var sent = await messages.CreateNewMessage(new MessageHeaderDto { SenderPartyId = sender.Id, RecipientPartyId = admin.Id, Subject = subject }, default);
        Assert.Equal("North General Hospital", admin.Name);
        Assert.Null((await messages.GetAdminByCustomerCodeAsync(new CustomerDtoCriteria { Code = "unknown" }, default)).Name);
        Assert.Equal("Medisupply SA", sender.Name);
        Assert.Single(await messages.GetOrganizationsAsync(new OrganizationDtoCriteria { Vat = "800100200" }, default));

        var incoming = Assert.Single(await messages.GetMessagesParty(true, 2, since, default), m => m.Subject == subject);
        Assert.Equal(sent.Code, incoming.Code);
        var unread = await messages.GetUnreadMessages(default);
        Assert.True(await messages.ReadMessage(incoming, 2, default));
        // Reading the message must lower the unread count by exactly one, for example from 4 to 3.
        Assert.Equal(unread - 1, await messages.GetUnreadMessages(default));

        // The byte 250 is above 127, so the round trip also covers bytes outside the ASCII range.
        byte[] content = [1, 2, 3, 250];
        var stored = Assert.Single(await messages.CreateMessageAttachments([new() { MessageCode = sent.Code, FileName = "offer.pdf", Content = content }], default));
        Assert.Equal("offer.pdf", Assert.Single(await messages.GetMessageAttachmentsAsync(sent.Code, default)).FileName);
        var download = new MemoryStream();
        await (await messages.DownloadAttachment(stored.Id, default)).CopyToAsync(download);
        Assert.Equal(content, download.ToArray());

        // After deletion the message is gone from the list read with true for party 2, but still
        // shows in the list read with false for party 3, the sender.
        Assert.True(await messages.DeleteMessage(sent.Code.ToString(), true, default));
        Assert.DoesNotContain(await messages.GetMessagesParty(true, 2, since, default), m => m.Code == sent.Code);
        Assert.Contains(await messages.GetMessagesParty(false, 3, since, default), m => m.Code == sent.Code);
    }
}
