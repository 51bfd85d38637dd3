namespace VeldaBex.PortalService.Dtos
{
    public class SupplierRegistryDto
    {
    }
}
