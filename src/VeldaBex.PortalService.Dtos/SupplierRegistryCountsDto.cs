namespace VeldaBex.PortalService.Dtos
{
    public class SupplierRegistryCountsDto
    {
    }
}
