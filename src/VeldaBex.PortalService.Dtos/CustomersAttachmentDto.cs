/*
 * Carries one attachment: file name and raw bytes, sender party, optional category, expiry,
 * message and supplier registry codes, and container name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CustomersAttachmentDto
    {
        public int Id { get; set; }
        public string FileName { get; set; }
        public byte[] Content { get; set; }
        public Guid? CategoryCode { get; set; }
        public int SenderPartyId { get; set; }
        public DateTime? ExpirationDate { get; set; }
        public Guid? MessageCode { get; set; }
        public string ContainerName { get; set; }
        public Guid? SupplierRegistryCode { get; set; }
    }
}
