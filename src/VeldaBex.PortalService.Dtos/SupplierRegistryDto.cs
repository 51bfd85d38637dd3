/*
 * Supplier registry with a Guid Code and a Name, plus a list of localizations.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class SupplierRegistryDto
    {
        public Guid Code { get; set; }
        public string Name { get; set; }
        public List<SupplierRegistryLocalizationDto> Localizations { get; set; }
    }
}
