/*
 * A user's party id and Name, with an organization id.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class RegisteredUserInfoDto
    {
        public int PartyId { get; set; }
        public string Name { get; set; }
        public int OrganizationId { get; set; }
    }
}
