/*
 * Entry with an int Id, an int TermCode, an IsAnchored flag and a Title.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class InfoNewAdminDto
    {
        public int Id { get; set; }
        public int TermCode { get; set; }
        public bool IsAnchored { get; set; }
        public string Title { get; set; }
    }
}
