/*
 * Organization view with Id, Name, Vat and an IsActive flag.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class ViewOrganizationDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Vat { get; set; }
        public bool IsActive { get; set; }
    }
}
