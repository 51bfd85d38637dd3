/*
 * Holds a success flag and one integer id for a user creation result.
 */
namespace SDK.Dtos
{
    public class UserCreateResponseDto
    {
        public bool success { get; set; }
        public int id { get; set; }
    }
}
