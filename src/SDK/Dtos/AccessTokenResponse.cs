/*
 * Maps the JSON key access_token onto AccessToken when read with System.Text.Json.
 */
using System.Text.Json.Serialization;

namespace SDK.Dtos;
public class AccessTokenResponse
{
    [JsonPropertyName("access_token")]
    public string AccessToken { get; set; }
}
