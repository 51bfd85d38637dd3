using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class CustomerRoutes
{
    static readonly List<CustomersThemeDto> Themes = [new() { Id = 1, CustomerCode = "7c0e5b1a-3f2d-4e8a-9b61-0a4d2c8e1001", Name = "Ministry blue" }, new() { Id = 2, CustomerCode = "7c0e5b1a-3f2d-4e8a-9b61-0a4d2c8e1002", Name = "Hospital green" }];
    static readonly List<CustomerSettingDto> Settings = [new() { Id = 1, Name = "SupplierSelfRegistration" }, new() { Id = 2, Name = "QuestionnaireApproval" }];

    public static List<CustomerDto> Find(string code, string name) =>
        Store.Customers.Where(c => (code == null || c.Code == code) && (name == null || c.Name == name)).ToList();

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/noname/customers", Find);
        app.MapGet("portal/noname/customers/customerstheme", (string customerCode) =>
            Themes.Where(t => customerCode == null || t.CustomerCode == customerCode).ToList());
        app.MapGet("portal/noname/customers/settings", () => Settings);
        app.MapGet("portal/noname/customers/customerslanguages", (string customerCode) =>
        {
            var customer = customerCode == null ? Store.Customers[0] : Store.Customers.FirstOrDefault(c => c.Code == customerCode);
            return customer == null ? Results.NotFound() : Results.Ok(customer.Languages);
        });
    }
}
