/*
 * Two int counts, Users and ActiveUsers.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CountDto
    {
        public int Users { get; set; }
        public int ActiveUsers { get; set; }
    }
}
