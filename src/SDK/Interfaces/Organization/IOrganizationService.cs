using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Organization;

/// <summary>
/// Interface for organization service to interact with the Organization API.
/// </summary>
public interface IOrganizationService
{
    /// <summary>
    /// Fetches an organization by its unique identifier.
    /// </summary>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    Task<OrganizationDto> GetOrganizationById(int orgId, CancellationToken cancellationToken, string companyIdentifier = "");

    /// <summary>
    /// Fetches an organization by the invitation code, this method also updates the invitation to being "opened" if it's the first time the invitation code is being used.
    /// </summary>
    /// <param name="refCode">The invitation code</param>
    /// <returns></returns>
    Task<OrganizationDto> GetOrganizationByInvitationReferenceCode(string refCode, CancellationToken cancellationToken);

    /// <summary>
    /// Fetch the organization data without masterdata such as services, CPVs etc.
    /// </summary>
    /// <param name="orgId">Organization Id</param>
    /// <param name="cancellationToken"></param>
    /// <returns> </returns>
    Task<ViewOrganizationDto> GetViewOrganizationById(int orgId, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the administration identifier.
    /// </summary>
    /// <returns>Returns external partid of the organization Administration</returns>
    Task<int> GetAdministrationId(CancellationToken cancellationToken);
    
    /// <summary>
    /// Fetches the organization counts based on their status.
    /// </summary>
    /// <returns>
    /// Returns a CountDto object containing counts of organizations with different statuses.
    /// </returns>
    /// <exception cref="Exception">
    /// Thrown when an error occurs while fetching the organization counts.
    /// </exception>
    Task<CountDto?> GetCountsAsync(int orgId, CancellationToken cancellationToken);

    /// <summary>
    /// Gets the organization supplier count.
    /// </summary>
    /// <param name="fromDate">From date.</param>
    /// <param name="toDate">To date.</param>
    /// <returns>the number of suppliers</returns>
    Task<int> GetOrganizationSupplierCount(CancellationToken cancellationToken, DateTime? fromDate = null, DateTime? toDate = null);

    /// <summary>
    /// Gets a list of organizations based on the specified criteria.
    /// Supports pagination, filtering by multiple parameters, sorting, and search queries.
    /// </summary>
    /// <param name="criteria">The criteria containing pagination, filters, ordering, and search options.</param>
    /// <returns>A list of OrganizationDto objects matching the specified criteria.</returns>
    /// <exception cref="Exception">Throws an exception if an error occurs during the API call.</exception>
    Task<List<ViewOrganizationDto>> GetOrganizationsAsync(OrganizationDtoCriteriaNew criteria, CancellationToken cancellationToken);

    /// <summary>
    /// Retrieves the services associated with a specific organization by its ID.
    /// </summary>
    /// <param name="orgId">The unique identifier of the organization.</param>
    /// <param name="cancellationToken">The cancellation token used to cancel the operation if needed.</param>
    /// <param name="serviceId">The service Id</param>
    /// <param name="includeRoles">Flag to include roles related to a service</param>
    /// <returns>
    /// A task that represents the asynchronous operation. The task result contains a list of 
    /// <see cref="ServiceDto"/> objects representing the services associated with the organization.
    /// </returns>
    Task<List<ServiceDto>> GetServicesAsync(int orgId, CancellationToken cancellationToken, int? serviceId = null, bool? includeRoles = false);

    /// <summary>
    /// Gets the organized roles based on organization ID and service ID.
    /// </summary>
    /// <param name="orgId">The organization ID.</param>
    /// <param name="cancellationToken">The cancellation token to observe while waiting for the task to complete.</param>
    /// <returns>A task representing the asynchronous operation, containing the list of organized roles.</returns>
    Task<List<CoreRoleDto>> GetRolesAsync(int orgId, CancellationToken cancellationToken);

    /// <summary>
    /// Retrieves the hospital categories based on the specified organization ID.
    /// </summary>
    /// <param name="orgId">The ID of the organization.</param>
    /// <param name="cancellationToken">The cancellation token to cancel the request if needed.</param>
    /// <returns>A list of hospital categories.</returns>
    Task<List<CategoryDto>> GetHospitalCategoriesAsync(int orgId, CancellationToken cancellationToken);

    /// <summary>
    /// Get CPV categories
    /// </summary>
    /// <param name="orgId">Organization identifier</param>
    /// <param name="groupId">Indicates that the method will send back only the related categories group</param>
    /// <returns></returns>
    Task<List<CategoryDto>> GetCpvCategoriesAsync(int orgId, CancellationToken cancellationToken, string groupId = null);

    /// <summary>
    /// Gets the administrators of an organization
    /// </summary>
    /// <param name="orgId">The organization code</param>
    /// <param name="cancellationToken"></param>
    /// <returns>UserDto</returns>
    Task<UserDto> GetOrganizationAdministrator(int orgId, CancellationToken cancellationToken);

    /// <summary>
    /// Checks if an organization was already registered when is invited with an invitation or refference code
    /// </summary>
    /// <param name="invitationId"></param>
    /// <returns>bool</returns>
    Task<bool> AlreadyRegisteredOrganizationCheck(string invitationId);

    /// <summary>
    /// Updates an organization
    /// </summary>
    /// <param name="orgId">The organization code</param>
    /// <param name="updateOrganization">The update model</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    Task<bool> UpdateOrganizationAsync(int orgId, PatchOrganizationDto updateOrganization, CancellationToken cancellationToken);

    /// <summary>
    /// Changes the status of an organization
    /// The service will set the organization with code "orgId" to the state "newActiveState"
    /// </summary>
    /// <param name="updateActiveDto">The DTO containing the organization code and the active state to be set</param>
    /// <param name="cancellationToken"></param>
    /// <returns>A task representing the asynchronous operation</returns>
    Task<bool> SetActiveStatusAsync(SetOrganizationsStatusDto updateActiveDto, CancellationToken cancellationToken);

    /// <summary>
    /// Deletes an organization
    /// </summary>
    /// <param name="orgId">The organization code</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    Task<bool> DeleteOrganizationAsync(int orgId, CancellationToken cancellationToken);

    /// <summary>
    /// Invites a supplier to the Portal.
    /// </summary>
    /// <param name="inviteDto">The inviteDto</param>
    /// <param name="cancellationToken"></param>
    /// <returns></returns>
    /// <exception cref="Exception"></exception>
    Task<bool> InviteOrganizations(InviteOrganizationsDto inviteDto, CancellationToken cancellationToken);

    /// <summary>
    /// Export organizations 
    /// </summary>
    /// <param name="organizationsDto"></param>
    /// <param name="cancellationToken"></param>
    /// <returns>Task<Stream></returns>
    Task<Stream> ExportOrganizationsAsync(ExportOrganizationsDtoCriteria organizationsDto, CancellationToken cancellationToken);

    /// <summary>
    /// Retrieves the customer code used for the global directory associated with a specific tenant (customer) 
    /// built on the tenant resolved by the application and not by the customer selected by the frontend 
    /// </summary>
    /// <returns>A task that represents the asynchronous operation. 
    /// The task result contains the customer code as a string.</returns>
    Task<string> GetGlobalDirectoryCustomerCode();
}
