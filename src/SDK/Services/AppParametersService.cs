/*
 * Reads one named set of application parameters from the portal as a string-to-string dictionary,
 * and separately fetches an access token with the client-credentials grant. The constructor used
 * decides where the HTTP client comes from: a fixed client if one was passed in, otherwise a
 * client named "first" created from the factory for each call. GetAccessToken ignores both fields
 * and builds its own HttpClient. The two methods share no state and can be called in any order.
 * Each of them turns a non-success status into an empty result instead of throwing.
 */
using SDK.Dtos;
using SDK.Interfaces;
using System.Collections.Generic;
using System.Net.Http.Json;
using System;
using System.Text.Json;
using System.Net.Http;
using System.Threading.Tasks;

namespace SDK.Services
{
    public class AppParametersService : IAppParametersService
    {
        /// <summary>
        /// Set only by the HttpClient constructor; when it is non-null, GetAppParameter uses it and
        /// never touches the factory.
        /// </summary>
        private readonly HttpClient _client;
        /// <summary>
        /// Set only by the factory constructor, so exactly one of the two fields is filled; it is
        /// read only when _client is null.
        /// </summary>
        private readonly IHttpClientFactory _clientFactory;

        public AppParametersService(IHttpClientFactory clientFactory)
        {
            _clientFactory = clientFactory;
        }
        public AppParametersService(HttpClient client)
        {
            _client = client;
        }
        public async Task<Dictionary<string, string>> GetAppParameter(string parameterName)
        {
            HttpClient client;
            // Null and empty names are both rejected with ArgumentNullException before any request
            // is sent.
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentNullException(nameof(parameterName));
            }
            if (_client == null)
            {
                client = _clientFactory.CreateClient("first");
            }
            else
            {
                client = _client;
            }
            // The name is appended as given, so "timeout" becomes
            // "/portal/noname/AppParameters/get/timeout", resolved against the client's base
            // address.
            var url = $"/portal/noname/AppParameters/get/" + parameterName;

            // A transport failure throws here, before the try block, and reaches the caller
            // unchanged.
            HttpResponseMessage response = await client.GetAsync(url);
            try
            {
                if (response.IsSuccessStatusCode)
                {

                    // The body must be a flat JSON object of string values, e.g. {"a":"1"} gives
                    // one entry; a literal JSON null deserializes to null and falls through to the
                    // empty dictionary.
                    var retVal = JsonSerializer.Deserialize<Dictionary<string, string>>(await response.Content.ReadAsStringAsync());

                    if (retVal != null)
                    {
                        return retVal;
                    }
                }
                // A non-success status and a null body both end here, so callers see an empty
                // dictionary in either case.
                return new Dictionary<string, string>();
            }
            catch (Exception)
            {
                throw;
            }
        }

        public async Task<string> GetAccessToken(string clientid, string clientsecret, string tokenEndPoint)
        {
            using HttpClient client = new HttpClient();
            var accessToken = string.Empty;

            // The token path is appended directly to tokenEndPoint, so a trailing slash on
            // tokenEndPoint produces a double slash.
            var url = tokenEndPoint + "/protocol/openid-connect/token";

            FormUrlEncodedContent tokenContent = new FormUrlEncodedContent(
            new Dictionary<string, string>
            {
                { "grant_type", "client_credentials" },
                { "client_id", clientid },
                { "client_secret", clientsecret }
            }
            );

            // and then execute token request sending the content
            var tokenResponse = await client.PostAsync(url, tokenContent);
            // A non-success status returns the empty string instead of throwing, and so does a
            // null deserialized body below.
            if (tokenResponse.IsSuccessStatusCode)
            {
                var tokenresult = await tokenResponse.Content.ReadFromJsonAsync<AccessTokenResponse>();
                if (tokenresult != null)
                    return tokenresult.AccessToken;
                else
                    return accessToken;
            }
            else
            {
                return accessToken;
            }
        }
    }
}
