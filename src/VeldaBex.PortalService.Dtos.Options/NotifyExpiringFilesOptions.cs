namespace VeldaBex.PortalService.Dtos.Options
{
    public class NotifyExpiringFilesOptions
    {
    }
}
