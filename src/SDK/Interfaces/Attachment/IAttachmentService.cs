using VeldaBex.PortalService.Dtos;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Attachment;

/// <summary>
/// Most members take a CancellationToken, but GetAttachmentExpiration takes none, so callers cannot
/// cancel it. In GetOrganizationsWithAttachements the token comes before senderParyId, which
/// defaults to 0 when omitted. GetSingleAttachmentCategory looks a category up by Guid, while
/// DeleteAttachmentCategory takes the code as a string, so call sites must convert between the two.
/// DeleteCustomerAttachement needs the deleting user's partyId as well as the attachment id.
/// </summary>
public interface IAttachmentService
{
    /// <summary>
    /// Fetches all the Attachment categories in the application
    /// </summary>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>List containing all the Attachment categories within the application</returns>
    Task<List<AttachmentCategoryDTO>> GetAttachmetsCategories(CancellationToken cancellationToken);

    /// <summary>
    /// Gets the organizations that have a certain Attachement
    /// </summary>
    /// <param name="categoryCode">The code of the Attachement category</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <param name="senderParyId">The id of the customer that is requesting customer list</param>
    /// <returns>The list of the organizations</returns>
    Task<List<AttachmentOrganizationDto>> GetOrganizationsWithAttachements(string categoryCode, CancellationToken cancellationToken, int senderParyId = 0);

    /// <summary>
    /// Downloads an Attachment file
    /// </summary>
    /// <param name="attachementId">The id of the attachement</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The file</returns>
    Task<Stream> DownloadFile(int attachementId, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the Organizations with File numbers per category.
    /// </summary>
    /// <param name="senderPartyId">The sender partyid.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>List of documents count per category code</returns>
    Task<List<OrganizationsFileCountDto>> GetCategoryFileCountForOrganization(int senderPartyId, CancellationToken cancellationToken);

    /// <summary>
    /// Get the count of the suppliers that have an attachment with a certain category
    /// </summary>
    /// <param name="categoryCode">The code of the category attachment</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The number of suppliers as an integer</returns>
    Task<int> GetCategorySupplierCount(string categoryCode, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the expiring attachments.
    /// </summary>
    /// <param name="fromDate">From date filter field.</param>
    /// <param name="toDate">To date filter field.</param>
    /// <returns>A list containing the expiring attachements.</returns>
    Task<List<AttachmentOrganizationDto>> GetAttachmentExpiration(DateTime? fromDate, DateTime? toDate);

    /// <summary>
    /// Retrieve a single attachment category
    /// </summary>
    /// <returns></returns>
    Task<AttachmentCategoryDTO> GetSingleAttachmentCategory(Guid AttachmentCategoryCode, CancellationToken cancellationToken);

    /// <summary>
    /// This method creates a customer attachement category only for backend operations
    /// </summary>
    /// <param name="attachmentCategoryDTO">The attachment category object</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The newly created category</returns>
    Task<AttachmentCategoryDTO> CreateNewCategoryAttachment(AttachmentCategoryDTO attachmentCategoryDTO, CancellationToken cancellationToken);

    /// <summary>
    /// This method creates a customer attachement category only for backend operations
    /// </summary>
    /// <param name="attachmentCategoryDTOList">The attachment category object</param>
    /// <param name="cancellationToken">The cancellation token</param>
    /// <returns>The newly created category</returns>
    Task<List<CustomersAttachmentDto>> CreateCustomerAttachments(List<CustomersAttachmentDto> attachmentCategoryDTOList, CancellationToken cancellationToken);

    /// <summary>
    /// Updates an Attachment category.
    /// </summary>
    /// <param name="attachmentCategory">The attachment category to be updated.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>True or False</returns>
    Task<bool> UpdateCategoryAttachment(AttachmentCategoryDTO attachmentCategory, CancellationToken cancellationToken);

    /// <summary>
    /// Delete an Attachment category
    /// </summary>
    /// <param name="attachmentCategoryCode">The category Code to be deleted.</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    Task<bool> DeleteAttachmentCategory(string attachmentCategoryCode, CancellationToken cancellationToken);

    /// <summary>
    /// Deletes a customer attachment
    /// </summary>
    /// <param name="attachementId">The id of the attachment</param>
    /// <param name="senderPartyId">The partyId of the user deleting the attachment</param>
    /// <param name="cancellationToken"></param>
    /// <returns>bool</returns>
    /// <exception cref="Exception">If errors while calling the api.</exception>
    Task<bool> DeleteCustomerAttachement(int attachementId, int senderPartyId,CancellationToken cancellationToken);

    /// <summary>
    /// Reads the image using the provided container name and file path.
    /// </summary>
    /// <param name="containername">The name of the container where the image is stored.</param>
    /// <param name="imagePath">The path to the image file within the container.</param>
    /// <param name="cancellationToken">A cancellation token to observe while waiting for the task to complete.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the image as a <see cref="Stream"/>.</returns>
    /// <exception cref="Exception">Thrown when an error occurs while reading the image.</exception>
    Task<Stream> GetImage(string containername, string imagePath, CancellationToken cancellationToken);
}
