/*
 * Wraps the gateway's attachment endpoints: category listing, creation, update and deletion,
 * supplier counts, organization and file-count queries, customer attachment uploads, file and
 * image downloads, and expiration queries. Each method asks the injected factory for a named
 * client, sends one request, and either deserializes the JSON body through the base class helper
 * or hands back a stream. Every GET call uses EnsureSuccessStatusCode, so a non-success status
 * becomes an exception. The POST, PUT and DELETE calls check IsSuccessStatusCode instead and
 * report failure through their return value. No state is shared between calls beyond the factory.
 */
using VeldaBex.PortalService.Dtos;
using SDK.Interfaces.Attachment;
using SDK.Services.Common;
using System.Net.Http.Json;

namespace SDK.Services.Attachment
{
    public class AttachmentService : CommonServiceBase, IAttachmentService
    {
        /// <summary>
        /// Relative paths in this class resolve against the base address configured for each client
        /// name, "GatewayClient" or "public".
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;

        public AttachmentService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        /// <summary>
        /// An empty body returns an empty list rather than null. A non-success status throws.
        /// </summary>
        public async Task<List<AttachmentCategoryDTO>> GetAttachmetsCategories(CancellationToken cancellationToken)
        {
            try
            {
                // Disposing the factory-made client at method exit is expected usage; the factory
                // keeps the underlying handler pooled.
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync("portal/attachments", cancellationToken);
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(content))
                {
                    var categories = DeserializeJson<List<AttachmentCategoryDTO>>(content);
                    return categories;
                }
                else
                {
                    return new List<AttachmentCategoryDTO>();
                }
            }
            catch (Exception ex)
            {
                // Everything is rethrown as a plain Exception with the original as inner
                // exception. This includes an OperationCanceledException from the token and the
                // HttpRequestException from EnsureSuccessStatusCode. Callers must inspect
                // InnerException to tell cancellation, HTTP errors and parse errors apart. The
                // same wrapping appears in every method below.
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<int> GetCategorySupplierCount(string categoryCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/attachments/categoryAttachmentCount?categoryCode="+categoryCode, cancellationToken);
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(content))
                {
                    // The body is expected to be a bare JSON number; a reply of 7 yields 7.
                    var supplierCount = DeserializeJson<int>(content);
                    return supplierCount;
                }
                
                // An empty body is reported as zero, indistinguishable from a real count of zero.
                return 0;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// The cancellation token sits before senderPartyId in the parameter list, so callers pass
        /// it second.
        /// </summary>
        public async Task<List<AttachmentOrganizationDto>> GetOrganizationsWithAttachements(string categoryCode, CancellationToken cancellationToken, int senderPartyId)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // Filters by category code and by the sending party; both are placed into the
                // query string.
                var response = await client.GetAsync($"portal/attachments/organizations?categoryCode={categoryCode}&senderPartyId={senderPartyId}", cancellationToken);
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(content))
                {
                    var organizations = DeserializeJson<List<AttachmentOrganizationDto>>(content);
                    return organizations;
                }
                return new List<AttachmentOrganizationDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<Stream> DownloadFile(int attachementId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/attachments/downloadfile?attachementId={attachementId}", cancellationToken);
                response.EnsureSuccessStatusCode();
                // GetAsync buffers the whole body by default, so this stream reads from memory and
                // remains readable after the client is disposed. The caller owns the returned
                // stream and is responsible for disposing it.
                return await response.Content.ReadAsStreamAsync();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<Stream> GetImage(string containername, string imagePath, CancellationToken cancellationToken)
        {
            try
            {
                // Unlike every other method here, this call uses the client registered under the
                // name "public" rather than "GatewayClient".
                using var client = _clientFactory.CreateClient("public");
                var response = await client.GetAsync("portal/noname/attachments/getimage?containername="+containername + "&imagePath=" + imagePath, cancellationToken);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStreamAsync();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<OrganizationsFileCountDto>> GetCategoryFileCountForOrganization(int senderPartyId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // Returns one file-count entry per element of the JSON array for the given sending
                // party; an empty body gives an empty list.
                var response = await client.GetAsync($"portal/attachments/categories/FileCount?senderPartyId={senderPartyId}", cancellationToken);
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(content))
                {
                    var fileCounts = DeserializeJson<List<OrganizationsFileCountDto>>(content);
                    return fileCounts;
                }
                
                return new List<OrganizationsFileCountDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<AttachmentCategoryDTO> CreateNewCategoryAttachment(AttachmentCategoryDTO attachmentCategoryDTO, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // PostAsJsonAsync serializes the DTO as JSON in the request body, so the gateway
                // receives the full category object.
                var response = await client.PostAsJsonAsync("portal/attachments", attachmentCategoryDTO, cancellationToken);
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(json))
                    {
                        return DeserializeJson<AttachmentCategoryDTO>(json);
                    }
                    else
                    {
                        return new AttachmentCategoryDTO();
                    }
                }
                else
                {
                    // A failed status does not throw here; it yields the same empty DTO as an
                    // empty body. Callers can only detect the failure by inspecting the returned
                    // object's fields.
                    return new AttachmentCategoryDTO();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<CustomersAttachmentDto>> CreateCustomerAttachments(List<CustomersAttachmentDto> attachmentCategoryDTOList, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.PostAsJsonAsync("portal/attachments/customersattachments", attachmentCategoryDTOList, cancellationToken);
                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    if (!string.IsNullOrEmpty(json))
                    {
                        return DeserializeJson<List<CustomersAttachmentDto>>(json);
                    }
                    else
                    {
                        return new List<CustomersAttachmentDto>();
                    }
                }
                else
                {
                    // A non-success status gives null here, while an empty success body gives an
                    // empty list. Callers must check for null before iterating.
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
        public async Task<AttachmentCategoryDTO> GetSingleAttachmentCategory(Guid AttachmentCategoryCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The Guid is formatted with its default hyphenated form in the path, for example
                // single/3f2504e0-4f89-11d3-9a0c-0305e82c3301.
                var response = await client.GetAsync($"portal/attachments/single/{AttachmentCategoryCode}", cancellationToken);
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(content))
                {
                    var category = DeserializeJson<AttachmentCategoryDTO>(content);
                    return category;
                }
                else
                {
                    return new AttachmentCategoryDTO();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> UpdateCategoryAttachment(AttachmentCategoryDTO attachmentCategory, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // Only the status code matters; any response body is ignored, and the result is
                // true for any 2xx status.
                var updateResponse = await client.PutAsJsonAsync("portal/attachments", attachmentCategory, cancellationToken);
                if (updateResponse.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> DeleteAttachmentCategory(string attachmentCategoryCode, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // The category code travels in the query string; a non-success status returns
                // false rather than throwing.
                var deleteResponse = await client.DeleteAsync("portal/attachments?attachmentCategoryCode=" + attachmentCategoryCode, cancellationToken);
                if (deleteResponse.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> DeleteCustomerAttachement(int attachementId,int senderPartyId, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                // Only attachementId is placed in the request, and the result reflects the status
                // code alone.
                var deleteResponse = await client.DeleteAsync($"portal/attachments/attachement?attachementId={attachementId}", cancellationToken);
                if (deleteResponse.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// This method takes no cancellation token, so the request cannot be cancelled by the
        /// caller.
        /// </summary>
        public async Task<List<AttachmentOrganizationDto>> GetAttachmentExpiration(DateTime? fromDate, DateTime? toDate)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");

                // Dates are sent as four-digit year, two-digit month and two-digit day. A missing
                // bound is still sent, as an empty parameter, for example fromDate=&toDate=.
                var fromDateString = fromDate.HasValue ? fromDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                var toDateString = toDate.HasValue ? toDate.Value.ToString("yyyy-MM-dd") : string.Empty;

                var response = await client.GetAsync($"portal/attachments/expiration?fromDate={fromDateString}&toDate={toDateString}");
                response.EnsureSuccessStatusCode();
                var content = await response.Content.ReadAsStringAsync();

                

                // An empty body maps to an empty list, and any other body is deserialized as a
                // list of organizations.
                return !string.IsNullOrEmpty(content)?DeserializeJson<List<AttachmentOrganizationDto>>(content): new List<AttachmentOrganizationDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
