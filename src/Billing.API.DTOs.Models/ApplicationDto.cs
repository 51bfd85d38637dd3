/*
 * Plain data holder for an application: party id, customer code and name.
 */
namespace Billing.API.DTOs.Models
{
    public class ApplicationDto
    {
        public int PartyId { get; set; }
        public string CustomerCode { get; set; }
        public string Name { get; set; }
    }
}
