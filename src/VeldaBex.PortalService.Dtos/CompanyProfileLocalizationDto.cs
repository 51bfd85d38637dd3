/*
 * One company profile's Name in one language, keyed by the profile's Guid code.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CompanyProfileLocalizationDto
    {
        public Guid CompanyProfileCode { get; set; }
        public string LanguageCode { get; set; }
        public string Name { get; set; }
    }
}
