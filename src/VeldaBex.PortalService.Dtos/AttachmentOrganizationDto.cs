namespace VeldaBex.PortalService.Dtos
{
    public class AttachmentOrganizationDto
    {
    }
}
