namespace VeldaBex.PortalService.Dtos
{
    public class QuestionnaireInfoDto
    {
    }
}
