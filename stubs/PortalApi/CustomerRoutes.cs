namespace PortalApi;

public static class CustomerRoutes
{
    public static void Map(WebApplication app)
    {
        app.MapGet("portal/noname/customers/customerslanguages", (string customerCode) =>
        {
            var customer = customerCode == null ? Store.Customers[0] : Store.Customers.FirstOrDefault(c => c.Code == customerCode);
            return customer == null ? Results.NotFound() : Results.Ok(customer.Languages);
        });
    }
}
