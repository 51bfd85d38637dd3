/*
 * Pairs a party id with a category code string.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CustomersCategoriesPartyDto
    {
        public int PartyId { get; set; }
        public string CategoryCode { get; set; }
    }
}
