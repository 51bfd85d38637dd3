/*
 * Declares the asynchronous registration contract: creating organizations and users, VAT checks,
 * registered user info and registration number types. Every member except
 * CheckIfOrganizationExistsByVAT takes a CancellationToken.
 */
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using SDK.Dtos;
using System.Threading;

namespace SDK.Interfaces.Registration
{
    public interface IRegistrationService
    {
        Task<OrganizationCreationResponseDto> CreateOrganizationAsync(CreateOrganizationDto createorganization, CancellationToken cancellationToken);
        Task<UserCreateResponseDto> CreateUserAsync(CreateUserDto createuser, CancellationToken cancellationToken);

        /// <summary>
        /// The organizations are returned as a list wrapped in ApiResponseDto, not as a bare list.
        /// </summary>
        Task<ApiResponseDto<List<OrganizationDto>>> CheckVatAsync(VatDtoCriteria vatrequest, CancellationToken cancellationToken);
        
        Task<bool> CheckIfOrganizationExistsByVAT(string vat);
        Task<RegisteredUserInfoDto> GetRegisterUserInfo(int userPartyId, CancellationToken cancellationToken);
        
        Task<List<RegistrationNumberTypeDto>> GetRegistrationNumberTypes(CancellationToken cancellationToken);
    }
}
