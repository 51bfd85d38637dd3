/*
 * Config entry that holds only a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class ConfigDto
    {
        public string Name { get; set; }
    }
}
