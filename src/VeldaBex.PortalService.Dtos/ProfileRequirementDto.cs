/*
 * Requirement Name in one language, tied to a profile's Guid code.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class ProfileRequirementDto
    {
        public Guid ProfileCode { get; set; }
        public string LanguageCode { get; set; }
        public string Name { get; set; }
    }
}
