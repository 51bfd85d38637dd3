namespace VeldaBex.PortalService.Dtos
{
    public class InfoNewAdminDto
    {
    }
}
