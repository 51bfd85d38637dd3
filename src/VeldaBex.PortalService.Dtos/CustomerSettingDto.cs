namespace VeldaBex.PortalService.Dtos
{
    public class CustomerSettingDto
    {
    }
}
