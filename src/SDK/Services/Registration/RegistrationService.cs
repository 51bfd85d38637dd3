/*
 * Calls the portal's registration endpoints through the "public" named client: checking a VAT
 * number, creating an organization and a user, checking whether a VAT is already registered, and
 * reading registered-user data and registration number types. Each method makes one request and
 * maps the reply to a DTO, a bool or null. The first four methods wrap every exception in a
 * generic Exception. GetRegisterUserInfo and GetRegistrationNumberTypes let HttpRequestException
 * and cancellation reach the caller unwrapped.
 */
using VeldaBex.Common.Utilities;
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using SDK.Dtos;
using SDK.Interfaces.Registration;
using SDK.Services.Common;
using System.Net.Http;
using System.Net.Http.Json;


namespace SDK.Services.Registration
{
    public class RegistrationService : CommonServiceBase, IRegistrationService
    {
        private readonly IHttpClientFactory _clientFactory;
        public RegistrationService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }
        /// <summary>
        /// On a 2xx, the reply's id, success and adminpartyid are copied into a new DTO. On any
        /// other status, it returns a DTO with id 0 and success false, leaving adminpartyid at its
        /// default, so callers branch on success rather than catching an exception.
        /// </summary>
        public async Task<OrganizationCreationResponseDto> CreateOrganizationAsync(CreateOrganizationDto createorganization, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");

                var response = await client.PostAsJsonAsync("portal/noname/registration/organizations", createorganization, cancellationToken);

                if (response.IsSuccessStatusCode)
                {                    
                    var json = await response.Content.ReadAsStringAsync();
                    // If DeserializeJson returns null here, reading createdOrganization.id below
                    // throws and the catch wraps it.
                    var createdOrganization = DeserializeJson<OrganizationCreationResponseDto>(json);

                    return new OrganizationCreationResponseDto {
                        id = createdOrganization.id,
                        success = createdOrganization.success,
                        adminpartyid = createdOrganization.adminpartyid
                    };
                        
                }
                else
                {                    
                    return new OrganizationCreationResponseDto() {
                        id =0,
                        success =false
                    };
                }
                
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);                
            }
        }

        /// <summary>
        /// A successful reply is returned exactly as the gateway's ApiResponseDto deserializes. The
        /// failure branch reshapes the error body into the same return type.
        /// </summary>
        public async Task<ApiResponseDto<List<OrganizationDto>>> CheckVatAsync(VatDtoCriteria vatrequest, CancellationToken cancellationToken)
        {
            try
            {

                using var client = _clientFactory.CreateClient("public");

                var response = await client.PostAsJsonAsync<VatDtoCriteria>("portal/noname/registration/check-vat", vatrequest);

                string json = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    var value = DeserializeJson<ApiResponseDto<List<OrganizationDto>>>(json);

                    return value;
                }
                else 
                {      
                    // On failure the body is read as a validation error, and the first
                    // registrationnumber message goes into the Description of a single
                    // OrganizationDto. Callers get Success false and can show Data[0].Description;
                    // if there are no messages, FirstOrDefault leaves Description null.
                    var deserializedErrorResponse = DeserializeJson<ApiResponseErrorDto>(json);
                    List<OrganizationDto> errorList = [new () {
                        Description = deserializedErrorResponse.errors.registrationnumber.FirstOrDefault()
                    }];

                    return new ApiResponseDto<List<OrganizationDto>>() { Success = false, Data=errorList };
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }


        /// <summary>
        /// The organization id from the DTO goes into the URL path as well as the JSON body. A
        /// non-2xx returns null.
        /// </summary>
        public async Task<UserCreateResponseDto> CreateUserAsync(CreateUserDto createuser, CancellationToken cancellationToken)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");

                var response = await client.PostAsJsonAsync<CreateUserDto>($"portal/noname/registration/organizations/{createuser.OrganizationId}/users", createuser);

                if (response.IsSuccessStatusCode)
                {
                    string json = await response.Content.ReadAsStringAsync();

                    var value = DeserializeJson<UserCreateResponseDto>(json);
                    return value;
                }
                else
                {
                    return null;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// EnsureSuccessStatusCode throws on a non-2xx, and the catch wraps it. So false comes only
        /// from an empty body or from a body that deserializes to false.
        /// </summary>
        public async Task<bool> CheckIfOrganizationExistsByVAT(string vat)
        {
            try
            {
                using var client = _clientFactory.CreateClient("public");

                var response = await client.GetAsync($"portal/noname/organizations/vat/{vat}");

                response.EnsureSuccessStatusCode();

                if (response.IsSuccessStatusCode)
                {
                    var json = await response.Content.ReadAsStringAsync();
                    return !string.IsNullOrEmpty(json) ? DeserializeJson<bool>(json) : false;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);

            }
        }


        /// <summary>
        /// There is no try/catch here. An HttpRequestException from a non-2xx status, or an
        /// OperationCanceledException from the token, reaches the caller unwrapped. An empty body
        /// yields a default RegisteredUserInfoDto, not null.
        /// </summary>
        public async Task<RegisteredUserInfoDto> GetRegisterUserInfo(int userPartyId, CancellationToken cancellationToken)
        {
            using var client = _clientFactory.CreateClient("public");

            var response = await client.GetAsync($"portal/noname/registration/registered-user/{userPartyId}", cancellationToken);

            response.EnsureSuccessStatusCode();

            if (response.IsSuccessStatusCode)
            {
                var json = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(json) ? DeserializeJson<RegisteredUserInfoDto>(json) : new RegisteredUserInfoDto();
            }
            else
                return null;
        }

        /// <summary>
        /// Follows the same pattern as GetRegisterUserInfo: exceptions are not wrapped, and an
        /// empty body maps to an empty list.
        /// </summary>
        public async Task<List<RegistrationNumberTypeDto>> GetRegistrationNumberTypes(CancellationToken cancellationToken)
        {
            using var client = _clientFactory.CreateClient("public");

            var response = await client.GetAsync($"portal/noname/registration/registrationnumbertypes", cancellationToken);

            response.EnsureSuccessStatusCode();

            if (response.IsSuccessStatusCode)
            {
                var json = await response.Content.ReadAsStringAsync();
                return !string.IsNullOrEmpty(json) ? DeserializeJson< List<RegistrationNumberTypeDto>>(json) : new List<RegistrationNumberTypeDto>();
            }
            else 
                return null;

        }
    }
}
