/*
 * A CPV code and Name with an int Count of registrations.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class MasterCPVCategoryRegistrationCountDto
    {
        public string CpvCode { get; set; }
        public string Name { get; set; }
        public int Count { get; set; }
    }
}
