namespace VeldaBex.PortalService.Dtos
{
    public class CustomersAttachmentDto
    {
    }
}
