/*
 * Tender Title with a CustomerCode string.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class TenderDto
    {
        public string CustomerCode { get; set; }
        public string Title { get; set; }
    }
}
