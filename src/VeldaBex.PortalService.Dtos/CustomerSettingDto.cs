/*
 * Customer setting with an int Id and a Name.
 */
namespace VeldaBex.PortalService.Dtos
{
    public class CustomerSettingDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
