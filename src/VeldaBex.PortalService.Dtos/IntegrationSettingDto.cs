namespace VeldaBex.PortalService.Dtos
{
    public class IntegrationSettingDto
    {
    }
}
