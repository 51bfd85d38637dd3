namespace VeldaBex.PortalService.Dtos
{
    public class SupplierCpvCategoriesRegistrationDto
    {
    }
}
