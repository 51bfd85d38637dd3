/*
 * Wraps the portal gateway's message endpoints, plus two organization lookups, as async calls.
 * Each method creates the "GatewayClient" HttpClient from the injected factory and sends one
 * request, except GetAdminByCustomerCodeAsync, which sends two. The response body is turned into
 * DTOs with the inherited DeserializeJson helper. The read methods call EnsureSuccessStatusCode,
 * so an error status throws. The write methods ReadMessage, CreateNewMessage,
 * CreateMessageAttachments and DeleteMessage instead report failure as false or an empty object,
 * and an empty body yields an empty list, a new DTO or zero rather than null.
 */
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using SDK.Interfaces.Messages;
using SDK.Services.Common;
using System.Net.Http;
using System.Net.Http.Json;

namespace SDK.Services.Messages
{
    public class MessagesService : CommonServiceBase, IMessagesService
    {
        /// <summary>
        /// Source of a fresh named client on every call. The service keeps no other state, so its
        /// methods may be called in any order and do not depend on one another.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;

        public MessagesService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        public async Task<List<ViewOrganizationDto>> GetOrganizationsAsync(OrganizationDtoCriteria? criteria, CancellationToken cancellationToken)
        {
            try
            {
                // Each CreateClient call returns a new HttpClient. Disposing it when the method
                // returns releases only that wrapper, while the factory keeps pooling the handler
                // registered under the name.
                using var client = _clientFactory.CreateClient("GatewayClient");
                var uri = string.Empty;

                // With null criteria the query stays empty, so the request path is
                // "portal/organizations?" with a bare question mark.
                if (criteria != null)
                {
                    uri = ToQueryString(criteria);
                }

                var response = await client.GetAsync($"portal/organizations?{uri}", cancellationToken);

                // An error status throws HttpRequestException here, and the catch below wraps it
                // like any other failure.
                response.EnsureSuccessStatusCode();

                string result = await response.Content.ReadAsStringAsync();
                // An empty body gives an empty list instead of null, so callers can enumerate the
                // result without a null check.
                return !string.IsNullOrEmpty(result) ? DeserializeJson<List<ViewOrganizationDto>>(result) : new List<ViewOrganizationDto>();
            }
            catch (Exception ex)
            {
                // This catches everything, including OperationCanceledException raised through the
                // token. Callers therefore see cancellation as a plain Exception and must check
                // InnerException to tell it apart from an HTTP or parse error.
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Resolves an organization in two requests on the same client. The customer search by
        /// criteria returns a list, only the PartyId of its first entry is kept, and that id is
        /// then passed to the ViewOrganization endpoint.
        /// </summary>
        public async Task<ViewOrganizationDto> GetAdminByCustomerCodeAsync(CustomerDtoCriteria? criteria, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                string uri = string.Empty;

                if (criteria != null)
                {
                    uri = ToQueryString(criteria);
                }

                var response = await client.GetAsync($"portal/customers?{uri}", cancellationToken);

                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(result))
                {
                    var customers = DeserializeJson<List<CustomerDto>>(result);
                    var firstCustomer = customers.FirstOrDefault();
                    // No matching customer gives an empty ViewOrganizationDto, not null, so
                    // callers get the same shape as for an empty response body.
                    if (firstCustomer == null)
                        return new ViewOrganizationDto();
                    var partyId = firstCustomer.PartyId;

                    var adminResponse = await client.GetAsync($"portal/organizations/ViewOrganization/{partyId}", cancellationToken);
                    adminResponse.EnsureSuccessStatusCode();
                    string adminResult = await adminResponse.Content.ReadAsStringAsync();

                    // This second body is deserialized without the empty-string check applied to
                    // the first response.
                    var adminRegisteredData = DeserializeJson<ViewOrganizationDto>(adminResult);
                    return adminRegisteredData;
                }
                else
                {
                    return new ViewOrganizationDto();

                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }

        }

        public async Task<List<MessagesAttachmentDto>> GetMessageAttachmentsAsync(Guid messageCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The Guid is interpolated in its default hyphenated form, 32 hex digits in groups
                // of 8-4-4-4-12.
                var response = await client.GetAsync($"portal/messages/attachments?messageCode={messageCode}", cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(result))
                {
                    return DeserializeJson<List<MessagesAttachmentDto>>(result);
                }
                else
                {
                    return new List<MessagesAttachmentDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);

            }

        }

        public async Task<int> GetUnreadMessages(CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/messages/unreadMessagesCount", cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(result))
                {
                    // The body is read as a bare JSON number. An empty body counts as zero unread
                    // messages.
                    var unreadCount = DeserializeJson<int>(result);

                    return unreadCount;

                }
                else
                {
                    return 0;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);

            }
        }

        public async Task<List<MessageHeaderDto>> GetMessagesParty(bool isIncoming, int userPartyId, string fromDateTime, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The bool is written as "True" or "False". fromDateTime is inserted exactly as
                // given, without URL escaping, so the caller must pass text that is already valid
                // in a query string.
                var response = await client.GetAsync($"portal/messages/organization?isIncoming={isIncoming}&partyId={userPartyId}&fromDateTime={fromDateTime}", cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(result))
                {
                    return DeserializeJson<List<MessageHeaderDto>>(result);

                }
                else
                {
                    return new List<MessageHeaderDto>();
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);

            }
        }

        public async Task<ViewOrganizationDto> GetReplyOrganization(int partyId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The query key here is spelled partyID, with a capital D.
                var response = await client.GetAsync($"portal/organizations/get-organization-of-user?partyID={partyId}", cancellationToken);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(result))
                {
                    return DeserializeJson<ViewOrganizationDto>(result);

                }
                else
                {
                    return new ViewOrganizationDto();
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);

            }
        }

        /// <summary>
        /// Hands back the response content stream for the caller to read and dispose; nothing is
        /// buffered into a string here.
        /// </summary>
        public async Task<Stream> DownloadAttachment(int attachementId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/messages/downloadfile?attachementId={attachementId}", cancellationToken);
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsStreamAsync();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> ReadMessage(MessageHeaderDto messageHeaderDto, int partyId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // No EnsureSuccessStatusCode here. An error status returns false, and only
                // transport failures, cancellation or serialization errors reach the catch.
                var response = await client.PutAsJsonAsync($"portal/messages?partyId={partyId}", messageHeaderDto, cancellationToken);

                if (response.IsSuccessStatusCode)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<MessageHeaderDto> CreateNewMessage(MessageHeaderDto messageHeaderDto, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // A rejected request and a successful empty reply both return a new
                // MessageHeaderDto, so a blank result does not say which of the two happened.
                var response = await client.PostAsJsonAsync("portal/messages", messageHeaderDto, cancellationToken);

                if (response.IsSuccessStatusCode)
                {
                    string result = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(result))
                    {
                        return DeserializeJson<MessageHeaderDto>(result);
                    }

                    return new MessageHeaderDto();
                }
                else
                    return new MessageHeaderDto();

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<CustomersAttachmentDto>> CreateMessageAttachments(List<CustomersAttachmentDto> attachmentCategoryDTOList, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // Sends the whole list in one POST. As in CreateNewMessage, an error status and an
                // empty body both produce an empty list.
                var response = await client.PostAsJsonAsync($"portal/messages/messagesattachments", attachmentCategoryDTOList, cancellationToken);

                if (response.IsSuccessStatusCode)
                {
                    string result = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(result))
                    {
                        return DeserializeJson<List<CustomersAttachmentDto>>(result);
                    }

                    return new List<CustomersAttachmentDto>();
                }
                else
                    return new List<CustomersAttachmentDto>();

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> DeleteMessage(string messageCode, bool isIncoming, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // messageCode is a string placed unescaped in the query, so it must already be
                // query-safe. The result is only the success flag of the status code.
                var response = await client.DeleteAsync($"portal/messages?messageCode={messageCode}&isIncoming={isIncoming}", cancellationToken);

                if (response.IsSuccessStatusCode)
                    return true;
                else
                    return false;

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
