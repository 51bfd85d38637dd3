/*
 * Declares one asynchronous query for public tenders whose search criteria are optional and
 * default to null.
 */
using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using System.Threading;

namespace SDK.Interfaces.Tender
{
    public interface ITenderService
    {
        Task<List<TenderDto>> GetPublicTenders(CancellationToken cancellationToken, TenderSearchDtoCriteria? criteria = null);
    }
}
