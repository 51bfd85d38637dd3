/*
 * Wraps the portal's questionnaire endpoints behind IQuestionnairesService: each method takes a
 * fresh client from the injected factory, makes one HTTP call and maps the reply. Reads throw on a
 * non-success status. They map an empty body to an empty object, an empty list or null, depending
 * on the method. Writes turn the status into a bool, or into the returned DTO or null. JSON bodies
 * go through the inherited DeserializeJson. Every exception is rethrown as a plain Exception
 * carrying the original as InnerException, so callers look there to tell an HTTP status failure
 * from a transport or parsing failure.
 */
using VeldaBex.Common.Utilities;
using VeldaBex.PortalService.Dtos;
using SDK.Interfaces.Questionnaire;
using SDK.Services.Common;
using System.Net.Http.Json;

namespace SDK.Services.Questionnaire
{
    public class QuestionnairesService : CommonServiceBase, IQuestionnairesService
    {

        /// <summary>
        /// This is the only state the service keeps. Each call asks it for a new client, and
        /// disposing that client when the method ends leaves the factory's pooled handlers in
        /// place, so no client outlives a call.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;
        public QuestionnairesService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        /// <summary>
        /// Sends the approval as a JSON PUT and reports only whether the status was 2xx. The
        /// response body is ignored, so a 4xx or 5xx yields false, while a network failure or
        /// timeout still throws through the catch below.
        /// </summary>
        public async Task<bool> ApproveReply(ReplyApprovalDto replyApprovalDtos)
        {
            try
            {
                // The relative paths used here resolve against the base address configured for the
                // GatewayClient registration. Without one, HttpClient rejects the relative URI and
                // the catch wraps that error.
                using var client = _clientFactory.CreateClient("GatewayClient");

                var uri = $"portal/questionnaires/replyanswer/approve";

                var response = await client.PutAsJsonAsync(uri, replyApprovalDtos);

                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Wraps anything thrown above, so callers see one message for every failure and
                // find the real cause in InnerException.
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// A null, empty or whitespace language leaves the query off. For example, "fr" gives
        /// portal/questionnaires/all?selectedLanguage=fr.
        /// </summary>
        public async Task<List<QuestionnaireDto>> GetAllQuestionnaires(string selectedLanguage = null)
        {
            try
            {
                string uri = $"portal/questionnaires/all";

                if (!string.IsNullOrWhiteSpace(selectedLanguage))
                {
                    uri += $"?selectedLanguage={selectedLanguage}";
                }

                using var client = _clientFactory.CreateClient("GatewayClient");
                
                var response = await client.GetAsync(uri);

                // A non-2xx status throws HttpRequestException here, which the catch turns into
                // the generic Exception instead of an empty list.
                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();

                // An empty body becomes an empty list, so callers can enumerate the result without
                // a null check.
                if (!string.IsNullOrEmpty(json))
                    return DeserializeJson<List<QuestionnaireDto>>(json);
                else
                    return new List<QuestionnaireDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Unlike GetAllQuestionnaires, the language check uses IsNullOrEmpty, so a whitespace-only
        /// value is still appended to the query. An empty body returns null here rather than an
        /// empty list.
        /// </summary>
        public async Task<List<QuestionnaireInfoDto>> GetAllQuestionaireInfo(string selectedLanguage)
        {
            try
            {
                string uri = $"portal/questionnaires/all/info";

                if (!string.IsNullOrEmpty(selectedLanguage))
                {
                    uri += $"?selectedLanguage={selectedLanguage}";
                }

                using var client = _clientFactory.CreateClient("GatewayClient");

                var response = await client.GetAsync(uri);

                response.EnsureSuccessStatusCode();

                var json = await response.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(json))
                    return DeserializeJson<List<QuestionnaireInfoDto>>(json);
                else
                    return null;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Both codes go into the query string. A null guestionnaireReplyCode interpolates as an
        /// empty string, giving replyCode= with no value. An empty body yields a new, default
        /// QuestionnaireReplyDto.
        /// </summary>
        public async Task<QuestionnaireReplyDto> GetQuestionnaireReply(
            Guid questionnaireCode, Guid? guestionnaireReplyCode)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/questionnaires/reply?questionnaireCode={questionnaireCode}&replyCode={guestionnaireReplyCode}");
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(json))
                    return DeserializeJson<QuestionnaireReplyDto>(json);
                else
                    return new QuestionnaireReplyDto();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);

            }
        }

        public async Task<QuestionnaireReplyDto> GetQuestionnaireReplyByReplyCode(Guid replyCode)
        {

            // Guid.Empty returns a default DTO at once with no HTTP call, so a caller passing an
            // unset code gets the same result as an empty response body.
            if (replyCode == Guid.Empty)
                return new QuestionnaireReplyDto();


            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/questionnaires/organization/reply?replyCode={replyCode}");
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(json))
                    return DeserializeJson<QuestionnaireReplyDto>(json);
                else
                    return new QuestionnaireReplyDto();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Queries by organizationPartyId. A 2xx with an empty body returns an empty list, while a
        /// non-2xx throws through EnsureSuccessStatusCode.
        /// </summary>
        public async Task<List<QuestionnaireReplyMiniDto>> GetOrganizationRepliesByOrganizationId(int organizationId)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/questionnaires/organization/replies?organizationPartyId={organizationId}");
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(json))
                    return DeserializeJson<List<QuestionnaireReplyMiniDto>>(json);
                else
                    return new List<QuestionnaireReplyMiniDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Same status-to-bool contract as ApproveReply: the whole reply DTO is PUT as JSON and the
        /// response body is never read.
        /// </summary>
        public async Task<bool> UpdateQuestionnaireReply(QuestionnaireReplyDto questionnaireReplyDto)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");

                var uri = $"portal/questionnaires/reply";

                var response = await client.PutAsJsonAsync(uri, questionnaireReplyDto);

                if (response.IsSuccessStatusCode)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }

        }

        /// <summary>
        /// Returns the raw body text without deserializing it, so any JSON quoting in the body
        /// stays in the string. A non-2xx status gives null instead of throwing.
        /// </summary>
        public async Task<string> GetReplyStatus(Guid replyCode)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");

                var uri = $"portal/questionnaires/reply/status?replyCode={replyCode}";

                var response = await client.GetAsync(uri);

                if (response.IsSuccessStatusCode)
                {
                    return await response.Content.ReadAsStringAsync();
                }
                return null;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Hands the response content stream straight to the caller, who reads the template from
        /// it. A non-2xx status throws before any stream is returned.
        /// </summary>
        public async Task<Stream> DownLoadQuestionnareTemplate()
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");

                var uri = $"portal/questionnaires/template";                

                var response = await client.GetAsync(uri);
                response.EnsureSuccessStatusCode();

                return await response.Content.ReadAsStreamAsync();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        /// <summary>
        /// Returns a list even though a single code is passed, with an empty body mapped to an
        /// empty list.
        /// </summary>
        public async Task<List<QuestionnaireDto>> GetQuestionnaireWithTranslations(Guid questionnaireCode)
        {

            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"portal/questionnaires/questionnairewithtranslations?questionnaireCode={questionnaireCode}");
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(json))
                    return DeserializeJson<List<QuestionnaireDto>>(json);
                else
                    return new List<QuestionnaireDto>();
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);

            }
        }

        /// <summary>
        /// PUTs to the same path that SaveQuestionnaire POSTs to. On success it returns the DTO
        /// deserialized from the gateway's reply, otherwise null.
        /// </summary>
        public async Task<QuestionnaireDto> UpdateQuestionnaire(QuestionnaireDto questionnaireDto)
        {

            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");

                var response = await client.PutAsJsonAsync<QuestionnaireDto>("portal/questionnaires", questionnaireDto);

                // The body is read before the status check. On a non-2xx it is discarded and the
                // method returns null.
                var json = await response.Content.ReadAsStringAsync();
                
                if (response.IsSuccessStatusCode)
                {
                    return DeserializeJson<QuestionnaireDto>(json);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }

        }

        /// <summary>
        /// Creates through a POST to portal/questionnaires and returns the deserialized reply on
        /// success, or null on any non-2xx, so null rather than an exception signals a rejected
        /// save.
        /// </summary>
        public async Task<QuestionnaireDto> SaveQuestionnaire(QuestionnaireDto questionnaireDto)
        {
            try
            {
                using var client = _clientFactory.CreateClient("GatewayClient");

                var response = await client.PostAsJsonAsync<QuestionnaireDto>("portal/questionnaires", questionnaireDto);
                var json = await response.Content.ReadAsStringAsync();

                if (response.IsSuccessStatusCode)
                {
                    return DeserializeJson<QuestionnaireDto>(json);
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }

        public async Task<bool> UploadQuestionnaireFromExcel(byte[] excelFile,string selectedLanguage, Guid? parentQuestionnaireCode)
        {
            try
            {

                // The query is built piece by piece. With language "en" and a parent code set, the
                // result is
                // portal/questionnaires/excel?selectedLanguage=en&parentQuestionnaireCode=<guid>;
                // with neither, it ends at the bare "?".
                string uri = $"portal/questionnaires/excel?";
                
                if (!string.IsNullOrWhiteSpace(selectedLanguage))
                {
                    uri += $"selectedLanguage={selectedLanguage}";
                }               
                

                if(parentQuestionnaireCode.HasValue)
                {
                    uri += $"&parentQuestionnaireCode={parentQuestionnaireCode}";
                }
                
                using var client = _clientFactory.CreateClient("GatewayClient");

                // The file bytes are sent as a JSON body, which System.Text.Json writes as one
                // base64 string rather than as multipart form data.
                var response = await client.PostAsJsonAsync<byte[]>(uri, excelFile); 
                var json = await response.Content.ReadAsStringAsync();

                // Returns true for any 2xx and false otherwise. On success the body is still
                // passed through DeserializeJson, so a success body that fails to parse throws
                // through the catch.
                if (response.IsSuccessStatusCode)
                {
                    var value = DeserializeJson<QuestionnaireDto>(json);
                    return true;
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);

            }
        }
    }
}
