/*
 * One IsActive value for a list of user ids.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class SetUsersStatusDto
    {
        public List<int> UserIds { get; set; }
        public bool IsActive { get; set; }
    }
}
