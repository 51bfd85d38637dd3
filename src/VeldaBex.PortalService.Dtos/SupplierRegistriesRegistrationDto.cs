/*
 * An organization's registration in a supplier registry given by Guid, with an IsApproved flag.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class SupplierRegistriesRegistrationDto
    {
        public int Id { get; set; }
        public Guid SupplierRegistryCode { get; set; }
        public int OrganizationId { get; set; }
        public bool IsApproved { get; set; }
    }
}
