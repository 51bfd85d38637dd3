/*
 * Registers the SDK's service implementations against their interfaces in a dependency-injection
 * container, so a host calls AddSDKServices once while building its service collection and then
 * resolves the interfaces. The language service is registered as one shared instance and every
 * other service as scoped. The app-parameters service is built through a factory delegate that
 * pulls IHttpClientFactory from the container when it is resolved.
 */
using Microsoft.Extensions.DependencyInjection;
using SDK.Interfaces.Aade;
using SDK.Interfaces.Attachment;
using SDK.Interfaces.Billing;
using SDK.Interfaces.Category;
using SDK.Interfaces.CompanyProfiles;
using SDK.Interfaces.Cpv;
using SDK.Interfaces.Customer;
using SDK.Interfaces.Email;
using SDK.Interfaces.Integration;
using SDK.Interfaces.Log;
using SDK.Interfaces.Messages;
using SDK.Interfaces.Organization;
using SDK.Interfaces.Questionnaire;
using SDK.Interfaces.Registration;
using SDK.Interfaces.Scoring;
using SDK.Interfaces.Settings;
using SDK.Interfaces.SupplierRegistries;
using SDK.Interfaces.SupportTicket;
using SDK.Interfaces.Tender;
using SDK.Interfaces.User;
using SDK.Services.Aade;
using SDK.Services.Attachment;
using SDK.Services.Billing;
using SDK.Services.CompanyProfiles;
using SDK.Services.Cpv;
using SDK.Services.Customer;
using SDK.Services.Email;
using SDK.Services.Integration;
using SDK.Services.Log;
using SDK.Services.Messages;
using SDK.Services.Organization;
using SDK.Services.Questionnaire;
using SDK.Services.Registration;
using SDK.Services.Scoring;
using SDK.Services.Settings;
using SDK.Services.SupplierRegistries;
using SDK.Services.SupportTicket;
using SDK.Services.Tender;
using SDK.Services.User;

namespace SDK
{
    public static class ConfigureServices
    {
        /// <summary>
        /// Extension method on IServiceCollection that returns the same collection, so further
        /// registrations can be chained after it.
        /// </summary>
        public static IServiceCollection AddSDKServices(this IServiceCollection services)
        {
            // As a singleton, one LanguageService instance is created by the root provider and
            // shared by every scope for the container's lifetime, so any state it keeps is seen by
            // all callers.
            services.AddSingleton<Interfaces.Language.ILanguageService, Services.Language.LanguageService>();
            // Scoped registrations give one instance per DI scope, for example per web request,
            // and a fresh instance in each new scope.
            services.AddScoped<IUserService, UserService>();
            services.AddScoped<IOrganizationService, OrganizationService>();
            services.AddScoped<ISettingsService, SettingsService>();
            services.AddScoped<IEmailService, EmailService>();
            services.AddScoped<ICustomerService, CustomerService>();
            services.AddScoped<IIntegrationService, IntegrationService>();
            services.AddScoped<IRegistrationService, RegistrationService>();
            services.AddScoped<IAttachmentService, AttachmentService>();
            services.AddScoped<IAadeService, AadeService>();
            services.AddScoped<IScoringCategoryService, ScoringCategoryService>();
            services.AddScoped<ISupplierCategoriesService, SupplierCategoriesService>();
            services.AddScoped<ICpvService, CpvService>();
            services.AddScoped<IMessagesService, MessagesService>();
            services.AddScoped<ITenderService, TenderService>();
            services.AddScoped<ISupportTicketService, SupportTicketService>();
            services.AddScoped<IBillingService, BillingService>();
            services.AddScoped<IQuestionnairesService, QuestionnairesService>();
            services.AddScoped<ICompanyProfilesService, CompanyProfilesService>();
            services.AddScoped<ILogService, LogService>();
            services.AddScoped<ISupplierRegistriesService, SupplierRegistriesService>();
            // The factory resolves IHttpClientFactory with GetRequiredService, so the host must
            // register it, for example through AddHttpClient; otherwise resolving
            // IAppParametersService throws InvalidOperationException.
            services.AddScoped<Interfaces.IAppParametersService>(provider => new Services.AppParametersService(provider.GetRequiredService<IHttpClientFactory>()));
            return services;
        }
    }
}
