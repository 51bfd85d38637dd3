/*
 * Carries a user's numeric id and Guid, organization id, name, email, active flag, creation time,
 * user group system code, terms acceptance and credentials-reset flag.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class UserDto
    {
        public int Id { get; set; }
        public Guid Guid { get; set; }
        public int OrganizationId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public bool IsActive { get; set; }
        public DateTime CreatedAt { get; set; }
        public string UserGroupSystemCode { get; set; }
        public bool AcceptedTerms { get; set; }
        public bool CredentialsReset { get; set; }
    }
}
