using VeldaBex.PortalService.Dtos;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Integration;

/// <summary>
/// Represents a service for managing integration settings.
/// </summary>
public interface IIntegrationService
{
    /// <summary>
    /// Gets the integration settings.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>A list of integration settings.</returns>
    Task<List<IntegrationSettingDto>> GetIntergationSettingssAsync(CancellationToken cancellationToken);
}
