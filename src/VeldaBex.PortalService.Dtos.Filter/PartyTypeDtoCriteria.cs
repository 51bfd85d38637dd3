namespace VeldaBex.PortalService.Dtos.Filter
{
    public class PartyTypeDtoCriteria
    {
    }
}
