namespace VeldaBex.PortalService.Dtos
{
    public class CustomerUserGroupDto
    {
    }
}
