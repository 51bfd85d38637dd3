using System.Text;
using Microsoft.AspNetCore.Mvc;
using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class QuestionnaireRoutes
{
    // One entry per questionnaire and language: the translations of a questionnaire share its code.
    static readonly List<QuestionnaireDto> Questionnaires =
    [
        new() { Code = Guid.Parse("a0000000-0000-0000-0000-000000000001"), LanguageCode = "el", Title = "Αξιολόγηση προμηθευτή" },
        new() { Code = Guid.Parse("a0000000-0000-0000-0000-000000000001"), LanguageCode = "en", Title = "Supplier assessment" },
    ];

    static readonly List<QuestionnaireReplyDto> Replies = [];

    const string TemplateHeader = "Title";

    public static void Map(WebApplication app)
    {
        IEnumerable<QuestionnaireDto> InLanguage(string selectedLanguage) =>
            Questionnaires.Where(q => selectedLanguage == null || q.LanguageCode == selectedLanguage);

        app.MapGet("portal/questionnaires/all", (string selectedLanguage) => InLanguage(selectedLanguage).ToList());
        app.MapGet("portal/questionnaires/all/info", (string selectedLanguage) =>
            InLanguage(selectedLanguage).Select(q => new QuestionnaireInfoDto { Code = q.Code, Title = q.Title }).ToList());
        app.MapGet("portal/questionnaires/questionnairewithtranslations", (Guid questionnaireCode) =>
            Questionnaires.Where(q => q.Code == questionnaireCode).ToList() is { Count: > 0 } found ? Results.Ok(found) : Results.NotFound());

        app.MapPost("portal/questionnaires", (QuestionnaireDto questionnaire) =>
        {
            if (questionnaire.Code == Guid.Empty)
            {
                questionnaire.Code = Guid.NewGuid();
            }
            Questionnaires.Add(questionnaire);
            return questionnaire;
        });
        app.MapPut("portal/questionnaires", (QuestionnaireDto questionnaire) =>
        {
            var index = Questionnaires.FindIndex(q => q.Code == questionnaire.Code && q.LanguageCode == questionnaire.LanguageCode);
            if (index < 0)
            {
                return Results.NotFound();
            }
            Questionnaires[index] = questionnaire;
            return Results.Ok(questionnaire);
        });

        // The reply to a questionnaire (the one with the reply code, where one is given): the one stored, or a new draft (stored once the reply is updated).
        app.MapGet("portal/questionnaires/reply", (Guid questionnaireCode, string replyCode) => !Questionnaires.Any(q => q.Code == questionnaireCode) ? Results.NotFound()
            : Results.Ok(Replies.FirstOrDefault(r => r.QuestionnaireCode == questionnaireCode && (string.IsNullOrEmpty(replyCode) || r.Code.ToString() == replyCode)) ?? new() { Code = Guid.NewGuid(), QuestionnaireCode = questionnaireCode, Status = "Draft" }));
        app.MapGet("portal/questionnaires/organization/reply", (Guid replyCode) =>
            Replies.FirstOrDefault(r => r.Code == replyCode) is { } reply ? Results.Ok(reply) : Results.NotFound());
        app.MapGet("portal/questionnaires/organization/replies", (int organizationPartyId) =>
            Replies.Where(r => r.OrganizationPartyId == organizationPartyId).Select(r => new QuestionnaireReplyMiniDto { Code = r.Code, Status = r.Status }).ToList());
        app.MapPut("portal/questionnaires/reply", (QuestionnaireReplyDto reply) =>
        {
            if (!Questionnaires.Any(q => q.Code == reply.QuestionnaireCode))
            {
                return Results.NotFound();
            }
            Replies.RemoveAll(r => r.Code == reply.Code);
            reply.Status = "Submitted";
            Replies.Add(reply);
            return Results.Ok();
        });
        app.MapGet("portal/questionnaires/reply/status", (Guid replyCode) =>
            Replies.FirstOrDefault(r => r.Code == replyCode) is { } reply ? Results.Text(reply.Status) : Results.NotFound());
        app.MapPut("portal/questionnaires/replyanswer/approve", (ReplyApprovalDto approval) =>
        {
            var reply = Replies.FirstOrDefault(r => r.Code == approval.ReplyCode);
            if (reply == null)
            {
                return Results.NotFound();
            }
            reply.Status = approval.IsApproved ? "Approved" : "Rejected";
            return Results.Ok();
        });

        // Stand-in for the Excel work: the template is a CSV with a title column; the upload reads its first row.
        app.MapGet("portal/questionnaires/template", () => Results.Text(TemplateHeader + "\n", "text/csv"));
        app.MapPost("portal/questionnaires/excel", ([FromBody] byte[] file, string selectedLanguage, Guid? parentQuestionnaireCode) =>
        {
            var rows = Encoding.UTF8.GetString(file).Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            if (rows.Length < 2 || rows[0] != TemplateHeader)
            {
                return Results.BadRequest();
            }
            if (parentQuestionnaireCode != null && !Questionnaires.Any(q => q.Code == parentQuestionnaireCode))
            {
                return Results.NotFound();
            }
            var questionnaire = new QuestionnaireDto { Code = Guid.NewGuid(), LanguageCode = selectedLanguage, ParentCode = parentQuestionnaireCode, Title = rows[1] };
            Questionnaires.Add(questionnaire);
            return Results.Ok(questionnaire);
        });
    }
}
