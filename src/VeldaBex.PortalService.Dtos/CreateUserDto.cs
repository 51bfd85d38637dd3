/*
 * A new user's Name and Email, plus the organization id.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CreateUserDto
    {
        public int OrganizationId { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
    }
}
