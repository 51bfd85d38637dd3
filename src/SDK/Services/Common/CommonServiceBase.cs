/*
 * Shared helpers for HTTP service classes: JSON deserialization with case-insensitive names and
 * string enums, reflection-based query-string building, and JSON request bodies.
 */
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SDK.Services.Common
{
    public abstract class CommonServiceBase
    {
        protected T DeserializeJson<T>(string jsonString)
        {
            // Empty or null input throws, so callers check for an empty body before calling.
            if (string.IsNullOrEmpty(jsonString))
            {
                throw new ArgumentNullException(nameof(jsonString));
            }

            var options = new JsonSerializerOptions
            {
                PropertyNameCaseInsensitive = true,
                DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            };

            // Lets enum properties be read from their names as well as from numbers.
            options.Converters.Add(new JsonStringEnumConverter());

            return JsonSerializer.Deserialize<T>(jsonString, options);
        }

        protected string ToQueryString(object obj)
        {
            // Every public property with a non-null value becomes name=value, in the order
            // reflection returns them; for example Page = 2 and Term = "a b" give
            // Page=2&Term=a%20b.
            var properties = obj.GetType().GetProperties()
                .Select(property => new { property, value = property.GetValue(obj) })
                .Where(a => a.value != null)
                .Select(a => $"{a.property.Name}={Uri.EscapeDataString(FormatValue(a.value))}");

            return string.Join("&", properties);
        }

        private string FormatValue(object value)
        {
            if (value is DateTime dateTimeValue)
            {
                // Seconds precision, with no fraction and no offset.
                return dateTimeValue.ToString("yyyy-MM-ddTHH:mm:ss");
            }
            return value.ToString(); 
        }

        protected string ToQueryStringForUsers(object obj)
        {
            // Unlike ToQueryString, values here skip FormatValue, so a DateTime uses the current
            // culture's ToString; the named properties are always left out.
            var excludedProperties = new List<string> { "PartyIds", "UserIds", "Status", "RegistrationForm", "EnableIncludes", "HasSearchUserOrRole", "CreatedAt" };

            var properties = obj.GetType().GetProperties()
                .Where(prop => prop.GetValue(obj) != null && !excludedProperties.Contains(prop.Name))
                .Select(prop => $"{prop.Name}={Uri.EscapeDataString(prop.GetValue(obj).ToString())}");
            return string.Join("&", properties);
        }

        protected StringContent SerializeBody(object obj)
        {
            return new StringContent(JsonSerializer.Serialize(obj), Encoding.UTF8, "application/json");
        }
    }
}
