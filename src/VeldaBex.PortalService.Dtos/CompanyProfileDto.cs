/*
 * Carries a company profile's code, customer code, name and its localization entries.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CompanyProfileDto
    {
        public Guid Code { get; set; }
        public Guid CustomerCode { get; set; }
        public string Name { get; set; }
        public List<CompanyProfileLocalizationDto> Localizations { get; set; }
    }
}
