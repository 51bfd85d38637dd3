namespace VeldaBex.PortalService.Dtos
{
    public class SupplierRegistriesRegistrationDto
    {
    }
}
