/*
 * Declares the asynchronous contract for reading, editing, importing and approving questionnaires
 * and their replies. Every member returns a Task. Replies are looked up by Guid codes, while
 * organization listings use an integer id.
 */
using VeldaBex.PortalService.Dtos;

namespace SDK.Interfaces.Questionnaire
{

    public interface IQuestionnairesService
    {
        Task<List<QuestionnaireDto>> GetAllQuestionnaires(string selectedLanguage = null);
        /// <summary>
        /// The reply code is nullable, so a caller may pass only the questionnaire code.
        /// </summary>
        Task<QuestionnaireReplyDto> GetQuestionnaireReply(Guid questionnaireCode, Guid? guestionnaireReplyCode);
        Task<List<QuestionnaireReplyMiniDto>> GetOrganizationRepliesByOrganizationId(int organizationId);
        Task<bool> UpdateQuestionnaireReply(QuestionnaireReplyDto questionnaireReplyDto);

        Task<string> GetReplyStatus(Guid replyCode);
        Task<List<QuestionnaireDto>> GetQuestionnaireWithTranslations(Guid questionnaireCode);

        Task<List<QuestionnaireInfoDto>> GetAllQuestionaireInfo(string selectedLanguage);

        Task<Stream> DownLoadQuestionnareTemplate();

        Task<QuestionnaireDto> UpdateQuestionnaire(QuestionnaireDto questionnaireDto);

        Task<QuestionnaireDto> SaveQuestionnaire(QuestionnaireDto questionnaireDto);
        
        Task<QuestionnaireReplyDto> GetQuestionnaireReplyByReplyCode(Guid guestionnaireReplyCode);
        Task<bool> ApproveReply(ReplyApprovalDto replyApprovalDtos);
        /// <summary>
        /// The spreadsheet is passed as raw bytes. The language and the parent questionnaire code
        /// are optional and default to null.
        /// </summary>
        Task<bool> UploadQuestionnaireFromExcel(byte[] excelFile, string selectedLanguage = null, Guid? parentQuestionnaireCode= null);
    }
}
