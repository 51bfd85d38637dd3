using System.Collections.Generic;
using System.Threading.Tasks;

namespace SDK.Interfaces;

/// <summary>
/// Returns a dictionary for one parameter name, so a single name can yield several key/value
/// entries.
/// </summary>
public interface IAppParametersService
{
    /// <summary>
    /// Get app parameter configurations
    /// </summary>
    /// <param name="parameterName">Name of the parameter</param>
    /// <returns></returns>
    Task<Dictionary<string, string>> GetAppParameter(string parameterName);
}
