/*
 * Approval flag for a reply, given by its Guid code.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class ReplyApprovalDto
    {
        public Guid ReplyCode { get; set; }
        public bool IsApproved { get; set; }
    }
}
