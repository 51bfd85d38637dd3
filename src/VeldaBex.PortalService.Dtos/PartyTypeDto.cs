namespace VeldaBex.PortalService.Dtos
{
    public class PartyTypeDto
    {
    }
}
