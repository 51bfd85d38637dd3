namespace VeldaBex.PortalService.Dtos
{
    public class ScoringCategoryDto
    {
    }
}
