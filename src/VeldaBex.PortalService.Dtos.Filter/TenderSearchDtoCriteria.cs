/*
 * Search filter that holds one CustomerCode string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class TenderSearchDtoCriteria
    {
        public string CustomerCode { get; set; }
    }
}
