/*
 * Carries an organization's id, name, description, Vat and address, active and administration
 * flags, creation time, and invitation reference code with whether that invitation was opened.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class OrganizationDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Vat { get; set; }
        public string Address { get; set; }
        public bool IsActive { get; set; }
        public bool IsAdministration { get; set; }
        public DateTime CreatedAt { get; set; }
        public string InvitationReferenceCode { get; set; }
        public bool InvitationOpened { get; set; }
    }
}
