namespace VeldaBex.PortalService.Dtos
{
    public class CategoryDto
    {
    }
}
