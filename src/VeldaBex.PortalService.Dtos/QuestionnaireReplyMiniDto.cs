namespace VeldaBex.PortalService.Dtos
{
    public class QuestionnaireReplyMiniDto
    {
    }
}
