/*
 * Posts a log entry to the portal as JSON through the "public" named client.
 */
using VeldaBex.PortalService.Dtos;
using SDK.Interfaces.Log;
using System.Net.Http.Json;
using SDK.Services.Common;

namespace SDK.Services.Log
{
    public class LogService : CommonServiceBase, ILogService
    {
        private readonly IHttpClientFactory _clientFactory;

        public LogService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }

        public async Task LogMessage(LogDto log)
        {
            using var client = _clientFactory.CreateClient("public");
            try
            {
                // The reply's status is not checked, so a non-success status completes normally;
                // only exceptions from sending, such as network failures, reach the catch and are
                // wrapped.
                var response = await client.PostAsJsonAsync($"portal/noname/log/PostLog", log);
                return;
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while posting log data.", ex);
            }
        }
    }
}
