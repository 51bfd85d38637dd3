/*
 * One CPV category row in one language: a Guid key, the CPV code, the parent CPV code and a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CustomerCPVCategoryDto
    {
        public Guid CategoryCPVCode { get; set; }
        public string CpvCode { get; set; }
        public string ParentCpvCode { get; set; }
        public string LanguageCode { get; set; }
        public string Name { get; set; }
    }
}
