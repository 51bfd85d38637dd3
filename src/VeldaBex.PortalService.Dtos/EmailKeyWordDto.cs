/*
 * Keyword Name tied to an email template type id.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class EmailKeyWordDto
    {
        public int TemplateTypeId { get; set; }
        public string Name { get; set; }
    }
}
