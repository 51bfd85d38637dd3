using System.Threading.Tasks;
using System.Collections.Generic;
using Billing.API.DTOs.Models;

namespace SDK.Interfaces.Billing;

/// <summary>
/// Defines the contract for the Billing service, which handles application-related information.
/// </summary>
public interface IBillingService
{
    /// <summary>
    /// Gets the list of applications associated with the given parameters.
    /// </summary>
    /// <param name="partyId">The ID of the party.</param>
    /// <param name="customerCode">The code of the customer.</param>
    /// <returns>A Task that returns a List of ApplicationDto.</returns>
    Task<List<ApplicationDto>> GetApplicationsByPartyIdAndCustomerCode(int partyId, string customerCode);
}
