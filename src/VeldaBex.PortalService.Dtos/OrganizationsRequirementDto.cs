/*
 * Organization id paired with a requirement Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class OrganizationsRequirementDto
    {
        public int OrganizationId { get; set; }
        public string Name { get; set; }
    }
}
