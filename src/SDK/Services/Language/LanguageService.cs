/*
 * Holds per-instance translation and customer-language state fetched over HTTP.
 * LoadTranslationsAsync fills a cache keyed by language code that GetTranslation reads, so it must
 * run first for a code. GetCustomerLanguages replaces the CustomerLanguages list.
 */
using SDK.Interfaces.Language;
using System.Net.Http.Json;
using System.Net.Http;
using System.Text.Json;
using VeldaBex.PortalService.Dtos;
using SDK.Services.Common;

namespace SDK.Services.Language
{
    public class LanguageService : ILanguageService
    {
        private readonly IHttpClientFactory _clientFactory;
        /// <summary>
        /// Keyed by language code, and entries are only ever added, so a code that loaded once is
        /// never fetched again by this instance.
        /// </summary>
        private Dictionary<string, string> _translations;
       
        public List<LanguageDto> CustomerLanguages { get; set; } = [];


        public LanguageService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
            _translations = [];
        }

        public async Task LoadTranslationsAsync(string languageCode, string application, string module)
        {
            if (!_translations.ContainsKey(languageCode))
            {
                var client = _clientFactory.CreateClient("GatewayClient");
                var response = await client.GetAsync($"GetLanguage/{languageCode}");

                if (response.IsSuccessStatusCode)
                {
                    var translationsData = await response.Content.ReadAsStringAsync();
                    // The body is parsed as a single JSON string, which becomes the whole stored
                    // value for the code.
                    var translations = JsonSerializer.Deserialize<string>(translationsData);

                    // On a failed status or a null value nothing is stored, so the next call for
                    // that code repeats the request.
                    if(translations != null)
                    {
                        _translations[languageCode] = translations;
                    }
                }
            }
        }

        public string GetTranslation(string languageCode)
        {
            if (_translations.ContainsKey(languageCode))
            {
                return _translations[languageCode];
            }

            // Callers get this literal text instead of an exception when the code was never
            // loaded.
            return "Translation not found!";
        }

        public async Task GetCustomerLanguages()
        {
            var client = _clientFactory.CreateClient("public");
            var response = await client.GetAsync($"portal/noname/customers/customerslanguages");

            response.EnsureSuccessStatusCode();

            var responseJson = await response.Content.ReadAsStringAsync();

            // Property names match case-insensitively, and a JSON null body yields null, which the
            // next line replaces with an empty list.
            var customerLanguages = JsonSerializer.Deserialize<List<LanguageDto>>(responseJson, new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull
            });

            CustomerLanguages = customerLanguages ?? [];
        }
    }
}
