/*
 * Looks up a record for a tax identifier over HTTP and turns the JSON reply into an
 * AadeResponseDto. The client and its base address are fixed once, when the service is
 * constructed. Any failure is rethrown wrapped in a generic exception.
 */
using SDK.Dtos;
using SDK.Interfaces.Aade;
using SDK.Services.Common;
using System.Net.Http;

namespace SDK.Services.Aade
{
    public class AadeService : CommonServiceBase, IAadeService
    {
        private readonly HttpClient httpClient;
        public AadeService()
        {
            httpClient = new HttpClient();
            // When set, the environment variable replaces the built-in default. The request path
            // is resolved relative to this base, so the address needs a trailing slash or its last
            // segment is dropped.
            httpClient.BaseAddress = new Uri(Environment.GetEnvironmentVariable("AADE_BASE_ADDRESS") ?? "https://taxinfo-gateway.example/api/opendata/");
        }
        public async Task<AadeResponseDto> GetAadeInfo(string taxId, CancellationToken cancellationToken)
        {
            try
            {
                HttpResponseMessage searchResponse = await httpClient.GetAsync("tax/" + taxId, cancellationToken);
                searchResponse.EnsureSuccessStatusCode();

                string responseBody = await searchResponse.Content.ReadAsStringAsync();

                if (!string.IsNullOrEmpty(responseBody))
                {
                    return DeserializeJson<AadeResponseDto>(responseBody);
                }
                else
                {
                    // An empty body yields a fresh default DTO rather than null.
                    return new AadeResponseDto();
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occurred while fetching data.", ex);
            }
        }
    }
}
