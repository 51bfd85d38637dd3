/*
 * Filter object that holds one RegistrationNumber string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class VatDtoCriteria
    {
        public string RegistrationNumber { get; set; }
    }
}
