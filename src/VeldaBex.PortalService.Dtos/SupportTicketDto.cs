namespace VeldaBex.PortalService.Dtos
{
    public class SupportTicketDto
    {
    }
}
