/*
 * Calls the portal's email endpoints through the "GatewayClient" named client, covering template
 * listing and updating, template keywords, customer languages, expiring-file notifications and
 * supplier contact addresses. Bodies are read as strings. Where a list is expected, the base
 * class's DeserializeJson turns them into DTOs, and an empty body gives an empty list. Failure
 * handling differs by method: those with try blocks rethrow every error as a plain Exception with
 * the original inside, GetKeywords lets HttpRequestException escape directly, and the send, update
 * and contact methods map a non-success status to false or an empty string.
 */
using VeldaBex.PortalService.Dtos;
using SDK.Interfaces.Email;
using System.Net.Http.Json;
using VeldaBex.PortalService.Dtos.Options;
using SDK.Services.Common;

namespace SDK.Services.Email
{
    public class EmailService : CommonServiceBase, IEmailService
    {
        private readonly IHttpClientFactory _clientFactory;

        public EmailService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        /// <summary>
        /// Filters are added only when at least one is set, and ToQueryString builds the query from
        /// the anonymous object; with no filters the request goes to templates? with an empty
        /// query.
        /// </summary>
        public async Task<List<EmailTemplateDto>> GetEmailTemplatesAsync(CancellationToken cancellationToken, int? languageId = null, int? templateType = null)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var queryString = string.Empty;

                if (languageId != null || templateType != null)
                {
                    var emailTemplatesCriteria = new { LanguageId = languageId, TemplateType = templateType };
                    queryString = ToQueryString(emailTemplatesCriteria);
                }

                var response = await client.GetAsync($"portal/email/templates?{queryString}", cancellationToken);
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(json) ? DeserializeJson<List<EmailTemplateDto>>(json) : new List<EmailTemplateDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching email templates.", ex);
            }
        }

        public async Task<List<EmailTemplateDdlDto>> GetEmailTemplatesDdlAsync(CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/email/ddl-templates", cancellationToken);

                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(json) ? DeserializeJson<List<EmailTemplateDdlDto>>(json) : new List<EmailTemplateDdlDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching email templates.", ex);
            }
        }

        public async Task<List<LanguageDto>> GetEmailLanguages(string customerCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // Goes through GatewayClient even though the route sits under portal/noname.
                var response = await client.GetAsync($"portal/noname/customers/customerslanguages?customerCode={customerCode}", cancellationToken);

                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(json) ? DeserializeJson<List<LanguageDto>>(json) : new List<LanguageDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> UpdateEmailTemplate(EmailTemplateDto emailTemplateDto, CancellationToken cancellationToken)
        {
            try
            {
                // The single template is sent as a one-element JSON array.
                var emailTemplatesDto = new List<EmailTemplateDto>
                {
                    emailTemplateDto
                };

                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.PutAsJsonAsync("portal/email/templates", emailTemplatesDto, cancellationToken);

                // Non-success returns false, while exceptions such as cancellation still pass
                // through the catch and are wrapped.
                if (response.IsSuccessStatusCode)
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Has no cancellation token and no try block, so network errors reach the caller
        /// unwrapped; a non-success status returns false.
        /// </summary>
        public async Task<bool> SendEmailNotifySupplierExpiringFiles(NotifyExpiringFilesOptions emailSendOptions)
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            var response = await client.PostAsJsonAsync("portal/email/NotifyExpiringfiles", emailSendOptions);

            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            return false;
        }

        public async Task<List<EmailKeyWordDto>> GetKeywords(int templateTypeId, CancellationToken cancellationToken)
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            var response = await client.GetAsync($"portal/email/keywords?templateTypeId={templateTypeId}", cancellationToken);
            // With no try block, a failure status throws HttpRequestException straight to the
            // caller.
            response.EnsureSuccessStatusCode();
            var json = await response.Content.ReadAsStringAsync();

            return !string.IsNullOrEmpty(json) ? DeserializeJson<List<EmailKeyWordDto>>(json) : new List<EmailKeyWordDto>();
        }

        public async Task<string> GetSupplierContactEmails(int supplierPartyId)
        {
            using var client = _clientFactory.CreateClient("GatewayClient");
            // The body is returned as raw text without deserialization.
            var response = await client.GetAsync($"portal/email/supplierContactEmails/{supplierPartyId}");

            // A failed request returns an empty string, which callers cannot tell apart from an
            // empty successful body.
            if (!response.IsSuccessStatusCode)
            {
                return string.Empty;
            }

            var content = await response.Content.ReadAsStringAsync();
            return content;
        }
    }
}
