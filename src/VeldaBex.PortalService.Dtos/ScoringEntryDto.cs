namespace VeldaBex.PortalService.Dtos
{
    public class ScoringEntryDto
    {
    }
}
