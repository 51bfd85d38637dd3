/*
 * Reply reduced to a Guid Code and a Status string.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class QuestionnaireReplyMiniDto
    {
        public Guid Code { get; set; }
        public string Status { get; set; }
    }
}
