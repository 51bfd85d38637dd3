// Stand-in for the supplier-portal back end and the outside services that the SDK calls (the billing API,
// the AADE tax registry and the sign-in token endpoint): minimal-API routes over in-memory lists, not the real programs.
namespace PortalApi;

public static class StandIn
{
    public static WebApplication Build(string[] args)
    {
        var app = WebApplication.CreateBuilder(args).Build();
        UserRoutes.Map(app);
        OrganizationRoutes.Map(app);
        RegistrationRoutes.Map(app);
        MessageRoutes.Map(app);
        AttachmentRoutes.Map(app);
        EmailRoutes.Map(app);
        LogRoutes.Map(app);
        SupplierCategoryRoutes.Map(app);
        CpvRoutes.Map(app);
        ScoringRoutes.Map(app);
        CompanyProfileRoutes.Map(app);
        SupplierRegistryRoutes.Map(app);
        QuestionnaireRoutes.Map(app);
        SettingsRoutes.Map(app);
        CustomerRoutes.Map(app);
        LanguageRoutes.Map(app);
        IntegrationRoutes.Map(app);
        AppParameterRoutes.Map(app);
        TenderRoutes.Map(app);
        SupportTicketRoutes.Map(app);
        BillingRoutes.Map(app);
        AadeRoutes.Map(app);
        return app;
    }
}

public static class Program
{
    public static void Main(string[] args) => StandIn.Build(args).Run();
}
