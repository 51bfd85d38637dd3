/*
 * Attachment category Guid code and Name, with a FileCount.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class OrganizationsFileCountDto
    {
        public Guid CategoryCode { get; set; }
        public string Name { get; set; }
        public int FileCount { get; set; }
    }
}
