/*
 * Carries a scoring category's code, customer code and name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class ScoringCategoryDto
    {
        public Guid Code { get; set; }
        public Guid CustomerCode { get; set; }
        public string Name { get; set; }
    }
}
