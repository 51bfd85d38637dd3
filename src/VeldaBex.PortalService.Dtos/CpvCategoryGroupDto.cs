namespace VeldaBex.PortalService.Dtos
{
    public class CpvCategoryGroupDto
    {
    }
}
