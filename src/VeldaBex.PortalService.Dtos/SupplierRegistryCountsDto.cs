/*
 * Two int counts, Registrations and Approved.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class SupplierRegistryCountsDto
    {
        public int Registrations { get; set; }
        public int Approved { get; set; }
    }
}
