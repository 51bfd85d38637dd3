namespace VeldaBex.PortalService.Dtos.Filter
{
    public class SupportTicketDtoCriteria
    {
    }
}
