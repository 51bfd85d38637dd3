namespace VeldaBex.PortalService.Dtos
{
    public class EmailTemplateDdlDto
    {
    }
}
