using VeldaBex.PortalService.Dtos;
using System.Threading.Tasks;

namespace SDK.Interfaces.Log;

/// <summary>
/// Await LogMessage, or a failure while logging goes unobserved.
/// </summary>
public interface ILogService
{
    /// <summary>
    /// Logs a message
    /// </summary>
    /// <param name="log">The message information</param>
    /// <returns></returns>
    Task LogMessage(LogDto log);
}
