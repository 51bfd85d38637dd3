namespace VeldaBex.PortalService.Dtos.Filter
{
    public class LanguageDtoCriteria
    {
    }
}
