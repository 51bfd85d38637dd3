namespace VeldaBex.PortalService.Dtos
{
    public class QuestionnaireReplyDto
    {
    }
}
