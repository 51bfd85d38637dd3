/*
 * Shapes an error body with type, title, status and traceId, plus an errors object whose only
 * field lists messages under registrationnumber.
 */
using System.Collections.Generic;

namespace SDK.Dtos
{
    public class ApiResponseErrorDto
    {
        public Errors errors { get; set; }
        public string type { get; set; }
        public string title { get; set; }
        public int status { get; set; }
        public string traceId { get; set; }
    }

    public class Errors
    {
        public List<string> registrationnumber { get; set; }
    }
}
