/*
 * Customer with Id, Code, PartyId and Name, plus a list of LanguageDto entries.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CustomerDto
    {
        public int Id { get; set; }
        public string Code { get; set; }
        public int PartyId { get; set; }
        public string Name { get; set; }
        public List<LanguageDto> Languages { get; set; }
    }
}
