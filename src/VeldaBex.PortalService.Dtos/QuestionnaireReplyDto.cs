/*
 * An organization party's reply to a questionnaire: reply and questionnaire Guid codes, a Status
 * and a Description.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class QuestionnaireReplyDto
    {
        public Guid Code { get; set; }
        public Guid QuestionnaireCode { get; set; }
        public int OrganizationPartyId { get; set; }
        public string Status { get; set; }
        public string Description { get; set; }
    }
}
