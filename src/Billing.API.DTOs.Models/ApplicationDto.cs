namespace Billing.API.DTOs.Models
{
    public class ApplicationDto
    {
    }
}
