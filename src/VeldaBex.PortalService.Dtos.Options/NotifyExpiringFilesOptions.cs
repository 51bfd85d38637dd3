/*
 * Options holding a supplier party id and a Subject string.
 */
namespace VeldaBex.PortalService.Dtos.Options
{
    public class NotifyExpiringFilesOptions
    {
        public int SupplierPartyId { get; set; }
        public string Subject { get; set; }
    }
}
