namespace VeldaBex.PortalService.Dtos
{
    public class AttachmentCategoryDTO
    {
    }
}
