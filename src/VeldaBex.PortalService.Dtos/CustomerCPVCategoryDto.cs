namespace VeldaBex.PortalService.Dtos
{
    public class CustomerCPVCategoryDto
    {
    }
}
