/*
 * Template type number paired with a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class EmailTemplateDdlDto
    {
        public int TemplateType { get; set; }
        public string Name { get; set; }
    }
}
