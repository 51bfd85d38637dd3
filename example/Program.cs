/*
 * Builds a service provider with named HTTP clients that all share one base address, then resolves
 * SDK services from it. It prints the customer languages, the active organizations, one user
 * looked up by GUID, and the tax registry name for the first organization. Each call is awaited
 * before the next starts, and the last call runs only when at least one organization came back.
 */
using Microsoft.Extensions.DependencyInjection;
using SDK;
using SDK.Interfaces.Aade;
using SDK.Interfaces.Language;
using SDK.Interfaces.Organization;
using SDK.Interfaces.User;
using VeldaBex.PortalService.Dtos.Filter;

// Wires the SDK to the back end at the address given (default: the stand-in's) and prints what a few calls return.
var address = args.Length > 0 ? args[0] : "http://127.0.0.1:5080";
var services = new ServiceCollection();
// Every one of these client names gets the same base address, so whichever name a service
// resolves, its requests go to one host.
foreach (var name in new[] { "GatewayClient", "public", "first" })
{
    services.AddHttpClient(name, client => client.BaseAddress = new Uri(address.TrimEnd('/') + "/"));
}
// The using declaration disposes the provider, and the services it created, when the top-level
// statements finish.
using var provider = services.AddSDKServices().BuildServiceProvider();

var languages = provider.GetRequiredService<ILanguageService>();
// The returned value is ignored, and the list is read afterwards from CustomerLanguages, so this
// await has to finish before the next line.
await languages.GetCustomerLanguages();
Console.WriteLine("Customer languages: " + string.Join(", ", languages.CustomerLanguages.Select(l => $"{l.Code} ({l.Name})")));

var organizations = await provider.GetRequiredService<IOrganizationService>()
    .GetOrganizationsAsync(new OrganizationDtoCriteriaNew { IsActive = true, OrderBy = "name" }, CancellationToken.None);
foreach (var organization in organizations)
{
    Console.WriteLine($"Organization {organization.Id}: {organization.Name}, VAT {organization.Vat}");
}

var user = await provider.GetRequiredService<IUserService>().GetUserDtoByGuid("33333333-3333-3333-3333-333333333333", CancellationToken.None);
// HasError decides which line prints: the error message, or the user's name and email taken from
// UserDto.
Console.WriteLine(user.HasError ? $"User: error {user.ErrorMessage}" : $"User: {user.UserDto.Name} <{user.UserDto.Email}>");

// The guard keeps organizations[0] below from running on an empty list.
if (organizations.Count > 0)
{
    // The nested response is walked down to the result record, where basic_rec or error_rec may be
    // null; the ?? prints the name when basic_rec is present, else the error description.
    var record = (await provider.GetRequiredService<IAadeService>().GetAadeInfo(organizations[0].Vat, CancellationToken.None))
        .info.body.rgwspublic2afmmethodresponse.result.rg_ws_public2_result_rttype;
    Console.WriteLine($"AADE record of {organizations[0].Vat}: {record.basic_rec?.onomasia ?? record.error_rec?.error_descr}");
}
