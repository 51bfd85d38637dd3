namespace VeldaBex.PortalService.Dtos
{
    public class CustomersCategoriesPartyDto
    {
    }
}
