using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Options;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Email;

/// <summary>
/// Defines methods for managing email templates.
/// </summary>
public interface IEmailService
{
    /// <summary>
    /// Get email tamplates.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <param name="languageId">The id of the selected language</param>
    /// <param name="templateType">The selected template type</param>
    /// <returns>A list of templates.</returns>
    Task<List<EmailTemplateDto>> GetEmailTemplatesAsync(CancellationToken cancellationToken, int? languageId = null,
        int? templateType = null);

    /// <summary>
    /// Get keywords for a template.
    /// </summary>
    /// <param name="templateId">The id of the template</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>A list of keywords</returns>
    Task<List<EmailKeyWordDto>> GetKeywords(int templateId, CancellationToken cancellationToken);

    /// <summary>
    /// Get supplier contact emails
    /// </summary>
    /// <param name="supplierPartyId">The partyId of the supplier</param>
    /// <returns>A string containing the supplier emails</returns>
    Task<string> GetSupplierContactEmails(int supplierPartyId);

    /// <summary>
    /// Fetch all the email templates of the portal
    /// </summary>
    /// <param name="cancellationToken">The cancallation token</param>
    /// <returns>A list of templates for the dropdown</returns>
    Task<List<EmailTemplateDdlDto>> GetEmailTemplatesDdlAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Fetch customers' language
    /// </summary>
    /// <param name="customerCode">The customerCode</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>A list of languages supported by the customer</returns>
    Task<List<LanguageDto>> GetEmailLanguages(string customerCode, CancellationToken cancellationToken);

    /// <summary>
    /// Update an Email Template's values.
    /// </summary>
    /// <param name="emailTemplateDto">The dto of the edited email</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>True or False</returns>
    Task<bool> UpdateEmailTemplate(EmailTemplateDto emailTemplateDto,CancellationToken cancellationToken);

    /// <summary>
    /// Sends an email that informs the supplier that his file expires because of that an email is going to be sent to backend for the notification to the supplier
    /// that his/hers file soon expire an there should be uploaded a a new one as soon as possible
    /// </summary>
    /// <param name="emailSendOptions">The notify expiring file email options</param>
    /// <returns>True if the email was sent successfully, otherwise false</returns>
    Task<bool> SendEmailNotifySupplierExpiringFiles(NotifyExpiringFilesOptions emailSendOptions);
}
