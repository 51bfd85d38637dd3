/*
 * Questionnaire reduced to a Guid Code and a Title.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class QuestionnaireInfoDto
    {
        public Guid Code { get; set; }
        public string Title { get; set; }
    }
}
