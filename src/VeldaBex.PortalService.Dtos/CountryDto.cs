/*
 * Country with an int Id, a Code and a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CountryDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
