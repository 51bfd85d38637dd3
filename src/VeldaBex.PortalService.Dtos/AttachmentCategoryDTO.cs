/*
 * Attachment category keyed by a Guid Code, with a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class AttachmentCategoryDTO
    {
        public Guid Code { get; set; }
        public string Name { get; set; }
    }
}
