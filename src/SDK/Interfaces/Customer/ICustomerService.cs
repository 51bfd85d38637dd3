using VeldaBex.PortalService.Dtos;
using VeldaBex.PortalService.Dtos.Filter;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace SDK.Interfaces.Customer;

/// <summary>
/// Contract that defines methods for interacting with the Customer API.
/// </summary>
public interface ICustomerService
{
    /// <summary>
    /// Gets a list of customers based on the specified criteria.
    /// </summary>
    /// <param name="criteria">The criteria object containing filter parameters for retrieving customers.</param>
    /// <returns>A task representing the asynchronous operation, containing a list of CustomerDto objects that match the specified criteria.</returns>
    Task<List<CustomerDto>> GetCustomersAsync(CustomerDtoCriteria criteria, CancellationToken cancellationToken);

    /// <summary>
    /// Gets a list of theme settings associated with a customer based on the specified criteria.
    /// </summary>
    /// <param name="criteria">The criteria object containing filter parameters for retrieving the customer's theme settings.</param>
    /// <returns>A task representing the asynchronous operation, containing a list of CustomersThemeDto objects that match the specified criteria.</returns>
    Task<List<CustomersThemeDto>> GetCustomersThemeAsync(CustomersThemeDtoCriteria criteria, CancellationToken cancellationToken);

    /// <summary>
    /// Fetch all the customers and their settings to allow frontend user to manage customer settings
    /// </summary>
    /// <returns>A task representing the asynchronous operation, containing a list of CustomerSettingDto objects.</returns>
    Task<List<CustomerSettingDto>> GetCustomerSettingDtos();
}
