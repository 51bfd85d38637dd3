/*
 * Organization id with a list of CPV category Guid codes.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class UpdateCustomerCPVCategoryDto
    {
        public int OrganizationId { get; set; }
        public List<Guid> CategoryCPVCodes { get; set; }
    }
}
