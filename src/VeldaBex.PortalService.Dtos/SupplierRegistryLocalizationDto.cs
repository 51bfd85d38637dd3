namespace VeldaBex.PortalService.Dtos
{
    public class SupplierRegistryLocalizationDto
    {
    }
}
