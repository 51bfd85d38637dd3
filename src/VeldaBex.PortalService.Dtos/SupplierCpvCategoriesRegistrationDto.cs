/*
 * Registration Id linking an organization id to a CPV category Guid.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class SupplierCpvCategoriesRegistrationDto
    {
        public int Id { get; set; }
        public int OrganizationId { get; set; }
        public Guid CategoryCPVCode { get; set; }
    }
}
