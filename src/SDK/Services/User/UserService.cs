/*
 * Wraps the gateway's portal user endpoints: group lists, lookup of one user, paged and
 * per-organization user lists, a user's services, the registered-user count, and writes for
 * patching, status, deletion, credential reset, terms acceptance and group assignment. Every
 * method creates a fresh "GatewayClient" from the factory. Reads call EnsureSuccessStatusCode and
 * deserialize the body with the inherited DeserializeJson, returning an empty value when the body
 * is empty. Writes report the success status as a bool. Failures are rethrown as a general
 * Exception with the original as inner, except in GetUserDtoByGuid, which returns the error inside
 * its result instead of throwing.
 */
using VeldaBex.Common.Utilities.Base;
using SDK;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using SDK.Dtos;
using SDK.Interfaces.User;
using SDK.Services.Common;
using System.Net;
using System.Net.Http.Json;

namespace SDK.Services.User
{
    public class UserService : CommonServiceBase, IUserService
    {
        /// <summary>
        /// The only state; nothing is cached between calls.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;
        public UserService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }
        #region user
        //Get List of UserGroup
        public async Task<List<CustomerUserGroupDto>> GetCustomerUserGroups(int selectedUserOrganizationId, CancellationToken cancellationToken)
        {
            // The organization id goes in as a query value, e.g. 12 gives
            // "portal/users/groups?selectedUserOrganizationId=12"; a non-success status throws and
            // is wrapped below.
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    HttpResponseMessage response = await client.GetAsync($"portal/users/groups?selectedUserOrganizationId={selectedUserOrganizationId}", cancellationToken);
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync();
                    return !string.IsNullOrEmpty(json) ? DeserializeJson<List<CustomerUserGroupDto>>(json) : new List<CustomerUserGroupDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching user data.", ex);
            }
        }
        /// <summary>
        /// Does not throw to the caller: a 403 status becomes an error result with the message
        /// "Errorlogin", and any other failure, such as unparsable GUID text, a non-success status
        /// or cancellation, becomes an error result that carries the exception's message.
        /// </summary>
        public async Task<UserDtoResult> GetUserDtoByGuid(string userGuid, CancellationToken cancellationToken)
        {

            try
            {
                UserDtoResult userResponse = new UserDtoResult();
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    // new Guid throws for null or badly formatted text, and the catch below turns
                    // that into an error result; the parsed value is written into the path in the
                    // hyphenated form, so brace-wrapped input is normalized.
                    Guid guid = new Guid(userGuid);
                    HttpResponseMessage response = await client.GetAsync($"portal/users/guid/{guid}", cancellationToken);
                    // The 403 check must come before EnsureSuccessStatusCode; after it, 403 would
                    // be reported like any other failure, with the exception's message.
                    if (response.StatusCode == HttpStatusCode.Forbidden)
                    {
                        userResponse.HasError = true;
                        userResponse.ErrorMessage = "Errorlogin";
                        return userResponse;
                    }
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync();
                    // An empty body leaves UserDto unset while HasError stays false, so callers
                    // must check UserDto for null too.
                    if (!string.IsNullOrEmpty(json))
                    {
                        userResponse.UserDto = DeserializeJson<UserDto>(json);
                    }
                    return userResponse;
                }
            }
            catch (Exception ex)
            {
                return new UserDtoResult
                {
                    HasError = true,
                    ErrorMessage = ex.Message
                };
            }
        }
        public async Task<PageResult<MiniViewUserDto>> GetUsersAsync(UserDtoCriteria criteria,
            CancellationToken cancellationToken)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    var queryVariables = string.Empty;
                    if (criteria != null)
                    {
                        // User lists use ToQueryStringForUsers rather than ToQueryString; both
                        // come from the base class.
                        queryVariables = ToQueryStringForUsers(criteria);
                    }
                    HttpResponseMessage response = await client.GetAsync($"portal/users?{queryVariables}", cancellationToken);
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync();
                    var responsemessage = DeserializeJson<PageResult<MiniViewUserDto>>(json);
                    // An empty body gives a newly constructed PageResult instead of a deserialized
                    // one.
                    return !string.IsNullOrEmpty(json) ? DeserializeJson<PageResult<MiniViewUserDto>>(json) : new PageResult<MiniViewUserDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<ServiceDto>> GetUserServicesAsync(int userId,
            CancellationToken cancellationToken, int? serviceId = null)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    var queryVariables = string.Empty;
                    // The service filter is added only when one is given; it is built from an
                    // anonymous object with a single serviceId property, so for userId 5 with no
                    // filter the URL is "portal/users/5/services?".
                    if (serviceId.HasValue)
                    {
                        var criteria = new
                        {
                            serviceId = serviceId
                        };
                        queryVariables = ToQueryString(criteria);
                    }
                    HttpResponseMessage response = await client.GetAsync($"portal/users/{userId}/services?{queryVariables}", cancellationToken);
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync();
                    return !string.IsNullOrEmpty(json) ? DeserializeJson<List<ServiceDto>>(json) : new List<ServiceDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<List<MinimalUserDto>> GetUsersByOrgIdAsync(string orgId, UserDtoCriteria criteria,
          CancellationToken cancellationToken)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    var queryVariables = string.Empty;
                    if (criteria != null)
                    {
                        // Unlike GetUsersAsync, this builds the query with the general
                        // ToQueryString even though the criteria type is the same.
                        queryVariables = ToQueryString(criteria);
                    }
                    // orgId is placed into the path exactly as given.
                    HttpResponseMessage response = await client.GetAsync($"portal/organizations/{orgId}/users?{queryVariables}", cancellationToken);
                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync();
                    var responsemessage = DeserializeJson<List<MinimalUserDto>>(json);
                    return !string.IsNullOrEmpty(json) ? DeserializeJson<List<MinimalUserDto>>(json) : new List<MinimalUserDto>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }


        public async Task<int> GetOrganizationRegisteredUserCount(CancellationToken cancellationToken, DateTime? fromDate = null, DateTime? toDate = null)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    // Each bound is formatted year-month-day; a missing bound still sends its
                    // parameter with no value, so passing only toDate gives "fromDate=&toDate="
                    // followed by the formatted date.
                    string fromDateString = fromDate.HasValue ? fromDate.Value.ToString("yyyy-MM-dd") : string.Empty;
                    string toDateString = toDate.HasValue ? toDate.Value.ToString("yyyy-MM-dd") : string.Empty;

                    var url = $"portal/users/usercount?fromDate={fromDateString}&toDate={toDateString}";
                    HttpResponseMessage response = await client.GetAsync(url, cancellationToken);

                    response.EnsureSuccessStatusCode();
                    var json = await response.Content.ReadAsStringAsync();
                    // An empty body counts as 0 users.
                    return !string.IsNullOrEmpty(json) ? DeserializeJson<int>(json) : 0;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }


        public async Task<bool> UpdateUserAsync(int userId, PatchUserDto updateUser,
         CancellationToken cancellationToken)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    // The patch body is serialized to JSON by PatchAsJsonAsync; a non-success
                    // status gives false, and only transport errors or cancellation reach the
                    // catch.
                    HttpResponseMessage response = await client.PatchAsJsonAsync($"portal/users/{userId}", updateUser, cancellationToken);
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> UpdateUserNewAsync(int userId, string selectedGroup, PatchUserDto updateUser,
         CancellationToken cancellationToken)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    // Both userId and selectedGroup go into the path, with selectedGroup as the
                    // last segment, as given.
                    HttpResponseMessage response = await client.PatchAsJsonAsync($"portal/users/update-user-new/{userId}/{selectedGroup}", updateUser, cancellationToken);
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> SetActiveStatusAsync(SetUsersStatusDto usersforchangestatus, CancellationToken cancellationToken)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    // All users whose status should change are sent in one PATCH, so the request
                    // succeeds or fails as a whole for the caller.
                    HttpResponseMessage response = await client.PatchAsJsonAsync($"portal/users/status/set", usersforchangestatus, cancellationToken);
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> DeleteUserAsync(int userId,
          CancellationToken cancellationToken)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    // The delete outcome is reduced to a bool; the response body is not read.
                    HttpResponseMessage response = await client.DeleteAsync($"portal/users/{userId}", cancellationToken);
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> CredentialResetAsync(int userId,
          CancellationToken cancellationToken)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    // PUT with no content; the action is chosen by the path alone.
                    HttpResponseMessage response = await client.PutAsync($"portal/users/{userId}/credentials-reset", null, cancellationToken);
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> AcceptTermsNewPortalAsync(Guid id, CancellationToken cancellationToken)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    // The Guid is written in its default hyphenated form in the path.
                    HttpResponseMessage response = await client.PutAsync($"portal/users/{id}/acceptterms", null, cancellationToken);
                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Takes no cancellation token, so this request cannot be cancelled by the caller.
        /// </summary>
        public async Task<bool> SaveCustomerUserGroup(int selectedUserId, string customerUserGroupSystemCode)
        {
            try
            {
                using (var client = _clientFactory.CreateClient("GatewayClient"))
                {
                    // The group system code travels in the query string as given, and the POST has
                    // no body.
                    HttpResponseMessage response = await client.PostAsync($"portal/users/{selectedUserId}/group?userGroupSystemCode={customerUserGroupSystemCode}", null);

                    if (response.IsSuccessStatusCode)
                    {
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }


    #endregion
}
