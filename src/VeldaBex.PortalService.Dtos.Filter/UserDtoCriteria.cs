/*
 * Holds the criteria for listing users: organization, text search, paging, id lists, flag filters
 * and creation time, each nullable or a reference type so it can be left unset.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class UserDtoCriteria
    {
        public int? OrganizationId { get; set; }
        public string SearchText { get; set; }
        public int? PageNumber { get; set; }
        public int? PageSize { get; set; }
        public List<int> PartyIds { get; set; }
        public List<int> UserIds { get; set; }
        public bool? Status { get; set; }
        public bool? RegistrationForm { get; set; }
        public bool? EnableIncludes { get; set; }
        public bool? HasSearchUserOrRole { get; set; }
        public DateTime? CreatedAt { get; set; }
    }
}
