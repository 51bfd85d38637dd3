/*
 * A generic envelope that pairs a success flag with a payload of any type T.
 */
namespace SDK.Dtos
{
    public class ApiResponseDto<T>
    {
        public bool Success { get; set; }
        public T Data { get; set; }
    }
}
