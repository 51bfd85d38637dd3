/*
 * Runs IAttachmentService through a whole category and file life cycle, then checks that unknown
 * ids make the attachment and message downloads fail with one shared error text. The life-cycle
 * test makes its own category and a single file from party 3, and reads that file back through the
 * count, listing, expiry and download calls. It deletes both at the end, so every count it asserts
 * involves only the file it added.
 */
using SDK.Interfaces.Attachment;
using SDK.Interfaces.Messages;
using VeldaBex.PortalService.Dtos;

namespace SDK.Tests;

[Collection("stand-in")]
public class AttachmentTests(StandInFixture standIn)
{
    [Fact]
    public async Task CategoryAndCustomerFileLifeCycle()
    {
        var attachments = standIn.Get<IAttachmentService>();
        // A Guid suffix gives each run a distinct category name.
        var category = await attachments.CreateNewCategoryAttachment(new AttachmentCategoryDTO { Name = "Insurance " + Guid.NewGuid() }, default);
        Assert.Contains(await attachments.GetAttachmetsCategories(default), c => c.Code == category.Code);
        category.Name = "Liability insurance";
        Assert.True(await attachments.UpdateCategoryAttachment(category, default));
        Assert.Equal("Liability insurance", (await attachments.GetSingleAttachmentCategory(category.Code, default)).Name);

        // The date is 400 days ahead. The expiry queries below bracket it: a window from the day
        // before up to this date includes the file, and an open window starting the day after
        // excludes it.
        var expires = DateTime.Today.AddDays(400);
        byte[] content = [7, 8, 9];
        var file = Assert.Single(await attachments.CreateCustomerAttachments(
            [new() { FileName = "policy.png", Content = content, CategoryCode = category.Code, SenderPartyId = 3, ExpirationDate = expires, ContainerName = "insurance" }], default));
        // The one upload makes party 3 the only supplier in the new category, so both counts are 1
        // and exactly one organization is listed.
        Assert.Equal(1, await attachments.GetCategorySupplierCount(category.Code.ToString(), default));
        Assert.Equal(1, Assert.Single(await attachments.GetCategoryFileCountForOrganization(3, default), c => c.CategoryCode == category.Code).FileCount);
        Assert.Equal("Medisupply SA", Assert.Single(await attachments.GetOrganizationsWithAttachements(category.Code.ToString(), default)).Name);
        Assert.Contains(await attachments.GetAttachmentExpiration(expires.AddDays(-1), expires), a => a.AttachmentId == file.Id);
        Assert.DoesNotContain(await attachments.GetAttachmentExpiration(expires.AddDays(1), null), a => a.AttachmentId == file.Id);
        // Both download routes, by file id and by container plus file name, must return exactly
        // the three uploaded bytes.
        foreach (var stream in new[] { await attachments.DownloadFile(file.Id, default), await attachments.GetImage("insurance", "policy.png", default) })
        {
            var read = new MemoryStream();
            await stream.CopyToAsync(read);
            Assert.Equal(content, read.ToArray());
        }

        Assert.True(await attachments.DeleteCustomerAttachement(file.Id, 3, default));
        Assert.Equal(0, await attachments.GetCategorySupplierCount(category.Code.ToString(), default));
        Assert.True(await attachments.DeleteAttachmentCategory(category.Code.ToString(), default));
        Assert.DoesNotContain(await attachments.GetAttachmetsCategories(default), c => c.Code == category.Code);
    }

    [Fact]
    public async Task UnknownDownloadIdEndsInTheFetchError()
    {
        // int.MaxValue is used as an id that no attachment or message is expected to have.
        var attachment = await Assert.ThrowsAsync<Exception>(() => standIn.Get<IAttachmentService>().DownloadFile(int.MaxValue, default));
        var message = await Assert.ThrowsAsync<Exception>(() => standIn.Get<IMessagesService>().DownloadAttachment(int.MaxValue, default));
        Assert.All([attachment, message], e => Assert.Equal("An error occurred while fetching data.", e.Message));
    }
}
