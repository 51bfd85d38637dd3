/*
 * Contract that takes a tax id and cancellation token and asynchronously returns the nested
 * AadeResponseDto tree.
 */
using SDK.Dtos;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Aade;

public interface IAadeService
{
    Task<AadeResponseDto> GetAadeInfo(string taxId, CancellationToken cancellationToken);
}
