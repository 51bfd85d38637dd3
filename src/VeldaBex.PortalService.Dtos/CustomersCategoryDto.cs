namespace VeldaBex.PortalService.Dtos
{
    public class CustomersCategoryDto
    {
    }
}
