/*
 * Questionnaire with a Guid Code, a language and a Title, plus a nullable parent Guid.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class QuestionnaireDto
    {
        public Guid Code { get; set; }
        public string LanguageCode { get; set; }
        public Guid? ParentCode { get; set; }
        public string Title { get; set; }
    }
}
