using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Messages;

/// <summary>
/// Defines the contract for managing message operations.
/// </summary>
public interface IMessagesService
{
    /// <summary>
    /// Gets the messages for a specific party.
    /// </summary>
    /// <param name="isIncoming">Indicates whether the messages are incoming or outgoing.</param>
    /// <param name="partyId">The ID of the party.</param>
    /// <param name="fromDateTime">The starting date and time for the message search.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The list of message headers.</returns>
    Task<List<MessageHeaderDto>> GetMessagesParty(bool isIncoming, int partyId, string fromDateTime, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the number of unread messages.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The number of unread messages.</returns>
    Task<int> GetUnreadMessages(CancellationToken cancellationToken);

    /// <summary>
    /// Gets Administrator Organizaton based on the customer code
    /// </summary>
    /// <param name="criteria">The criteria filters</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    Task<ViewOrganizationDto> GetAdminByCustomerCodeAsync(CustomerDtoCriteria criteria, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the Reply Organization
    /// </summary>
    /// <param name="partyId">The partId to filter on</param>
    /// <param name="cancellationToken"></param>
    /// <returns>organization List</returns>
    Task<ViewOrganizationDto> GetReplyOrganization(int partyId, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the organizations.
    /// </summary>
    /// <param name="criteria">The criteria.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>List of organizations.</returns>
    Task<List<ViewOrganizationDto>> GetOrganizationsAsync(OrganizationDtoCriteria criteria, CancellationToken cancellationToken);

    /// <summary>
    /// Downloads an Attachment file.
    /// </summary>
    /// <param name="attachementId">The id of the attachement.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The file as a stream.</returns>
    Task<Stream> DownloadAttachment(int attachementId, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the message attachments.
    /// </summary>
    /// <param name="messageCode">The message code of teh selected message.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A list of Attachement model by message code.</returns>
    Task<List<MessagesAttachmentDto>> GetMessageAttachmentsAsync(Guid messageCode, CancellationToken cancellationToken);

    /// <summary>
    /// Reads the message.
    /// </summary>
    /// <param name="messageHeaderDto">The message header DTO.</param>
    /// <param name="partyId">The party identifier.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>True or False.</returns>
    Task<bool> ReadMessage(MessageHeaderDto messageHeaderDto, int partyId, CancellationToken cancellationToken);

    /// <summary>
    /// Creates the new message.
    /// </summary>
    /// <param name="messageHeaderDto">The message header DTO.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The new message header.</returns>
    Task<MessageHeaderDto> CreateNewMessage(MessageHeaderDto messageHeaderDto,CancellationToken cancellationToken);

    /// <summary>
    /// Creates the message attachments.
    /// </summary>
    /// <param name="attachmentCategoryDTOList">The attachment category DTO list.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns></returns>
    Task<List<CustomersAttachmentDto>> CreateMessageAttachments(List<CustomersAttachmentDto> attachmentCategoryDTOList, CancellationToken cancellationToken);

    /// <summary>
    /// Deletes the message.
    /// </summary>
    /// <param name="messageCode">The message code.</param>
    /// <param name="isIncoming">if set to <c>true</c> Is Incoming and <c>false</c> Is Outgoing.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>True if message deleted successfully else return false</returns>
    Task<bool> DeleteMessage(string messageCode, bool isIncoming, CancellationToken cancellationToken);
}
