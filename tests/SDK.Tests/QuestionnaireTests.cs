/*
 * Tests the questionnaire service: a questionnaire is saved in one language, given a translation
 * under the same code, updated, listed by language, replied to, and its reply approved. Another
 * test fills the downloadable template with a title and uploads it as a child of a saved
 * questionnaire, and a third checks reply lookup by an empty code.
 */
using System.Text;
using SDK.Interfaces.Questionnaire;
using VeldaBex.PortalService.Dtos;

namespace SDK.Tests;

[Collection("stand-in")]
public class QuestionnaireTests(StandInFixture standIn)
{
    [Fact]
    public async Task QuestionnaireIsSavedTranslatedRepliedToAndApproved()
    {
        var questionnaires = standIn.Get<IQuestionnairesService>();
        var saved = await questionnaires.SaveQuestionnaire(new() { LanguageCode = "en", Title = "Quality survey " + Guid.NewGuid() });
        // Reusing saved.Code with another language code adds a translation instead of a new
        // questionnaire, so two language codes come back below in save order.
        await questionnaires.SaveQuestionnaire(new() { Code = saved.Code, LanguageCode = "el", Title = "Έρευνα ποιότητας" });
        saved.Title += " (revised)";

        Assert.Equal(saved.Title, (await questionnaires.UpdateQuestionnaire(saved)).Title);
        Assert.Contains(await questionnaires.GetAllQuestionnaires("en"), q => q.Title == saved.Title);
        Assert.Contains(await questionnaires.GetAllQuestionaireInfo("el"), q => q.Code == saved.Code);
        Assert.Equal(["en", "el"], (await questionnaires.GetQuestionnaireWithTranslations(saved.Code)).Select(q => q.LanguageCode));

        // Passing null as the reply code gets a reply for this questionnaire, whose Code the later
        // lookups and the approval reuse.
        var reply = await questionnaires.GetQuestionnaireReply(saved.Code, null);
        reply.OrganizationPartyId = 3;
        reply.Description = "ISO 9001 certified";
        Assert.True(await questionnaires.UpdateQuestionnaireReply(reply));
        Assert.Equal(reply.Description, (await questionnaires.GetQuestionnaireReplyByReplyCode(reply.Code)).Description);
        // The updated reply must appear in organization 3's replies with the status Submitted.
        Assert.Contains(await questionnaires.GetOrganizationRepliesByOrganizationId(3), r => r.Code == reply.Code && r.Status == "Submitted");
        // A reply built locally with a fresh code is accepted by the same update call and can then
        // be fetched by questionnaire code and reply code.
        var other = new QuestionnaireReplyDto { Code = Guid.NewGuid(), QuestionnaireCode = saved.Code, OrganizationPartyId = 2, Description = "Other reply" };
        Assert.True(await questionnaires.UpdateQuestionnaireReply(other));
        Assert.Equal(other.Description, (await questionnaires.GetQuestionnaireReply(saved.Code, other.Code)).Description);

        Assert.True(await questionnaires.ApproveReply(new() { ReplyCode = reply.Code, IsApproved = true }));
        Assert.Equal("Approved", await questionnaires.GetReplyStatus(reply.Code));
    }

    [Fact]
    public async Task FilledInTemplateIsUploadedAsAChildQuestionnaire()
    {
        var questionnaires = standIn.Get<IQuestionnairesService>();
        var parent = await questionnaires.SaveQuestionnaire(new() { LanguageCode = "en", Title = "Parent " + Guid.NewGuid() });
        // The template is downloaded as a stream and read fully as text so that it can be extended
        // below.
        var template = await new StreamReader(await questionnaires.DownLoadQuestionnareTemplate()).ReadToEndAsync();
        var title = "From Excel " + Guid.NewGuid();

        // The upload is the template text with the title and a newline appended, encoded as UTF-8,
        // and filed under the parent's code.
        Assert.True(await questionnaires.UploadQuestionnaireFromExcel(Encoding.UTF8.GetBytes(template + title + "\n"), "en", parent.Code));
        Assert.Contains(await questionnaires.GetAllQuestionnaires("en"), q => q.Title == title && q.ParentCode == parent.Code);
    }

    [Fact]
    public async Task EmptyReplyCodeAnswersAnEmptyReplyWithoutACall()
    {
        var reply = await standIn.Get<IQuestionnairesService>().GetQuestionnaireReplyByReplyCode(Guid.Empty);

        Assert.Equal(Guid.Empty, reply.Code);
        Assert.Null(reply.Status);
    }
}
