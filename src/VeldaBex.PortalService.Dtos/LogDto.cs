/*
 * Log entry that holds only a Message string.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class LogDto
    {
        public string Message { get; set; }
    }
}
