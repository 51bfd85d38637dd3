/*
 * Declares the asynchronous contract for user management. It covers lookup by a GUID string, paged
 * and per-organization searches, service and group queries, profile patches, activation status,
 * deletion, credential reset and terms acceptance. Every member except SaveCustomerUserGroup takes
 * a CancellationToken.
 */
using VeldaBex.Common.Utilities.Base;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using SDK.Dtos;

namespace SDK.Interfaces.User
{
    public interface IUserService
    {
        Task<UserDtoResult> GetUserDtoByGuid(string userGuid, CancellationToken cancellationToken);

        /// <summary>
        /// Results come as a PageResult of MiniViewUserDto, unlike GetUsersByOrgIdAsync, which
        /// returns a plain list.
        /// </summary>
        Task<PageResult<MiniViewUserDto>> GetUsersAsync(UserDtoCriteria criteria, CancellationToken cancellationToken);

        /// <summary>
        /// serviceId is optional and defaults to null, and it follows the token.
        /// </summary>
        Task<List<ServiceDto>> GetUserServicesAsync(int userId, CancellationToken cancellationToken, int? serviceId = null);
        Task<List<MinimalUserDto>> GetUsersByOrgIdAsync(string orgId, UserDtoCriteria criteria, CancellationToken cancellationToken);
        /// <summary>
        /// Both date bounds are optional and default to null.
        /// </summary>
        Task<int> GetOrganizationRegisteredUserCount(CancellationToken cancellationToken, DateTime? fromDate = null, DateTime? toDate = null);
        Task<List<CustomerUserGroupDto>> GetCustomerUserGroups(int selectedUserOrganizationId, CancellationToken cancellationToken);
        Task<bool> UpdateUserAsync(int userId, PatchUserDto updateUser, CancellationToken cancellationToken);
        Task<bool> SetActiveStatusAsync(SetUsersStatusDto usersforchangestatus, CancellationToken cancellationToken);
        Task<bool> DeleteUserAsync(int userId, CancellationToken cancellationToken);
        Task<bool> CredentialResetAsync(int userId, CancellationToken cancellationToken);
        Task<bool> AcceptTermsNewPortalAsync(Guid id, CancellationToken cancellationToken);
        Task<bool> SaveCustomerUserGroup(int selectedUserId, string customerUserGroupSystemCode);

        /// <summary>
        /// Differs from UpdateUserAsync only by also taking the selectedGroup string.
        /// </summary>
        Task<bool> UpdateUserNewAsync(int userId, string selectedGroup, PatchUserDto updateUser, CancellationToken cancellationToken);

    }

}
