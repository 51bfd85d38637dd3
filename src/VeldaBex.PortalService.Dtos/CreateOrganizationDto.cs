/*
 * A new organization's Name and Vat, with a nested CreateUserDto as Admin.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CreateOrganizationDto
    {
        public string Name { get; set; }
        public string Vat { get; set; }
        public CreateUserDto Admin { get; set; }
    }
}
