/*
 * Drives the email service against the fixture's back end: a template is chosen by language and
 * type, edited, saved and read back, a supplier's contacts receive the expiring-files mail, and a
 * log entry is sent. Side effects are checked by reading EmailRoutes.Outbox and LogRoutes.Logs
 * directly.
 */
using PortalApi;
using SDK.Interfaces.Email;
using SDK.Interfaces.Log;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Options;

namespace SDK.Tests;

[Collection("stand-in")]
public class EmailTests(StandInFixture standIn)
{
    [Fact]
    public async Task TemplateIsUpdatedAndReadBackWithItsKeywords()
    {
        var email = standIn.Get<IEmailService>();
        // Index 1 needs the first customer to have at least two email languages, or this line
        // throws before any assertion runs.
        var language = (await email.GetEmailLanguages(Store.Customers[0].Code, default))[1];
        var type = (await email.GetEmailTemplatesDdlAsync(default)).Single(t => t.Name == "Expiring files").TemplateType;
        var template = Assert.Single(await email.GetEmailTemplatesAsync(default, language.Id, type));
        // The Guid suffix makes the subject unique, so the read-back shows that this update was
        // stored rather than matching an older subject.
        template.Subject = "Renew your files " + Guid.NewGuid();

        Assert.True(await email.UpdateEmailTemplate(template, default));
        Assert.Equal(template.Subject, Assert.Single(await email.GetEmailTemplatesAsync(default, language.Id, type)).Subject);
        Assert.Contains(await email.GetKeywords(type, default), k => k.Name == "{ExpirationDate}");
    }

    [Fact]
    public async Task SupplierContactsGetTheExpiringFilesMail()
    {
        var email = standIn.Get<IEmailService>();
        var subject = "Expiring " + Guid.NewGuid();

        Assert.Equal("sales@medisupply.example", await email.GetSupplierContactEmails(3));
        Assert.True(await email.SendEmailNotifySupplierExpiringFiles(new NotifyExpiringFilesOptions { SupplierPartyId = 3, Subject = subject }));
        Assert.Contains(("sales@medisupply.example", subject), EmailRoutes.Outbox);
        // An unknown party id yields an empty string rather than null or an exception.
        Assert.Equal(string.Empty, await email.GetSupplierContactEmails(int.MaxValue));
    }

    [Fact]
    public async Task LogEntryReachesTheStandIn()
    {
        var message = "Payment screen opened " + Guid.NewGuid();
        await standIn.Get<ILogService>().LogMessage(new LogDto { Message = message });
        Assert.Contains(LogRoutes.Logs, l => l.Message == message);
    }
}
