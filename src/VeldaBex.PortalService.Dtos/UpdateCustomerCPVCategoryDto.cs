namespace VeldaBex.PortalService.Dtos
{
    public class UpdateCustomerCPVCategoryDto
    {
    }
}
