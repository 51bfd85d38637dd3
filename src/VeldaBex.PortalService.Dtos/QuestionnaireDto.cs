namespace VeldaBex.PortalService.Dtos
{
    public class QuestionnaireDto
    {
    }
}
