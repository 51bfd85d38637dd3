/*
 * Filter object that carries only a language Code string.
 */
namespace VeldaBex.PortalService.Dtos.Filter
{
    public class LanguageDtoCriteria
    {
        public string Code { get; set; }
    }
}
