namespace VeldaBex.PortalService.Dtos
{
    public class EmailTemplateDto
    {
    }
}
