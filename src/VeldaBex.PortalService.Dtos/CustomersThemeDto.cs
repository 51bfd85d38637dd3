namespace VeldaBex.PortalService.Dtos
{
    public class CustomersThemeDto
    {
    }
}
