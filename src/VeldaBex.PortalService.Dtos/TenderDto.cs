namespace VeldaBex.PortalService.Dtos
{
    public class TenderDto
    {
    }
}
