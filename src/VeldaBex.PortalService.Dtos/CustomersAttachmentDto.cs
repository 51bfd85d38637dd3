namespace VeldaBex.PortalService.Dtos
{
    public class CustomersAttachmentDto
    {
        public int Id { get; set; }
        public string FileName { get; set; }
        public byte[] Content { get; set; }
        public Guid? SupplierRegistryCode { get; set; }
    }
}
