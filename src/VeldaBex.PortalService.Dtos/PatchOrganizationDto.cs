/*
 * Organization change that carries only a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class PatchOrganizationDto
    {
        public string Name { get; set; }
    }
}
