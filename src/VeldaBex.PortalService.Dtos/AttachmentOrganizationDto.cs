/*
 * Pairs a party and its name with an attachment id and an optional expiration date.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class AttachmentOrganizationDto
    {
        public int PartyId { get; set; }
        public string Name { get; set; }
        public int AttachmentId { get; set; }
        public DateTime? ExpirationDate { get; set; }
    }
}
