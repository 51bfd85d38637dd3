namespace VeldaBex.PortalService.Dtos
{
    public class ReplyApprovalDto
    {
    }
}
