/*
 * A supplier registry's Name in one language, keyed by the registry's Guid.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class SupplierRegistryLocalizationDto
    {
        public Guid SupplierRegistryCode { get; set; }
        public string LanguageCode { get; set; }
        public string Name { get; set; }
    }
}
