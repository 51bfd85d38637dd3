using VeldaBex.PortalService.Dtos;

namespace SDK.Dtos;

/// <summary>
/// Represents the result of a user operation, including its success or failure and any relevant user details or error messages.
/// </summary>
public class UserDtoResult
{
    /// <summary>
    /// Gets or sets a value indicating whether the response has an error.
    /// </summary>
    public bool HasError { get; set; }
    
    /// <summary>
    /// Gets or sets the user details associated with the response.
    /// </summary>
    public UserDto UserDto { get; set; } = new UserDto();
    
    /// <summary>
    /// Gets or sets an error message.
    /// </summary>
    public string ErrorMessage { get; set; } = string.Empty;
}
