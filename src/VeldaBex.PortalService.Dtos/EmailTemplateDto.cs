/*
 * Email template with an Id, a language id, a template type number and a Subject.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class EmailTemplateDto
    {
        public int Id { get; set; }
        public int LanguageId { get; set; }
        public int TemplateType { get; set; }
        public string Subject { get; set; }
    }
}
