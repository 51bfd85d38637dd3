/*
 * One Score for a party in a scoring category, with an organization identifier string.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class ScoringEntryDto
    {
        public int PartyId { get; set; }
        public string OrganizationIdentifier { get; set; }
        public Guid ScoringCategoryCode { get; set; }
        public int Score { get; set; }
    }
}
