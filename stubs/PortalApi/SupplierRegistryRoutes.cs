using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class SupplierRegistryRoutes
{
    static readonly List<SupplierRegistryDto> Registries = [];
    static readonly List<SupplierRegistriesRegistrationDto> Registrations = [];
    static readonly List<CustomersAttachmentDto> Attachments = [];
    static int lastId;

    static IResult Save(SupplierRegistryDto registry, int index)
    {
        registry.Localizations?.ForEach(l => l.SupplierRegistryCode = registry.Code);
        if (index < 0)
        {
            Registries.Add(registry);
        }
        else
        {
            Registries[index] = registry;
        }
        return Results.Ok(registry);
    }

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/SupplierRegistries", (string selectedLanguage) => Registries.Select(r => new SupplierRegistryDto
        {
            Code = r.Code,
            Name = r.Localizations?.FirstOrDefault(l => l.LanguageCode == selectedLanguage)?.Name ?? r.Name,
            Localizations = r.Localizations,
        }).ToList());

        app.MapPost("portal/SupplierRegistries", (SupplierRegistryDto registry) =>
        {
            registry.Code = Guid.NewGuid();
            return Save(registry, -1);
        });

        app.MapPut("portal/SupplierRegistries", (SupplierRegistryDto registry) =>
            Registries.FindIndex(r => r.Code == registry.Code) is var index and >= 0 ? Save(registry, index) : Results.NotFound());

        // The registries that organizations are registered in.
        app.MapGet("portal/SupplierRegistries/supplier-current-registrations", () =>
            Registries.Where(r => Registrations.Any(x => x.SupplierRegistryCode == r.Code)).ToList());

        app.MapPost("portal/SupplierRegistries/create-supplierRegistrations", (List<SupplierRegistriesRegistrationDto> registrations) =>
        {
            if (registrations.Any(x => !Registries.Any(r => r.Code == x.SupplierRegistryCode) || !Store.Organizations.Any(o => o.Id == x.OrganizationId)))
            {
                return Results.NotFound();
            }
            registrations.ForEach(x => x.Id = ++lastId);
            Registrations.AddRange(registrations);
            return Results.Ok(registrations);
        });

        app.MapGet("portal/SupplierRegistries/registrations", (string supplierRegistryCode) =>
            Registrations.Where(x => string.IsNullOrEmpty(supplierRegistryCode) || x.SupplierRegistryCode.ToString() == supplierRegistryCode).ToList());

        app.MapPost("portal/SupplierRegistries/supplierRegistration", (SupplierRegistriesRegistrationDto registration) =>
        {
            var found = Registrations.FirstOrDefault(x => x.Id == registration.Id);
            if (found == null)
            {
                return Results.NotFound();
            }
            found.IsApproved = registration.IsApproved;
            return Results.Ok(found);
        });

        app.MapPost("portal/SupplierRegistries/save-Supplier-registry-attachments", (List<CustomersAttachmentDto> files) =>
        {
            if (files.Any(f => !Registries.Any(r => r.Code == f.SupplierRegistryCode)))
            {
                return Results.NotFound();
            }
            return Results.Ok(AttachmentRoutes.Save(Attachments, files));
        });

        app.MapGet("portal/SupplierRegistries/registryAttachments", (string supplierRegistryCode) =>
            Attachments.Where(f => string.IsNullOrEmpty(supplierRegistryCode) || f.SupplierRegistryCode.ToString() == supplierRegistryCode).ToList());

        app.MapDelete("portal/SupplierRegistries/registryAttachments", (int attachementid) =>
            Attachments.RemoveAll(f => f.Id == attachementid) > 0 ? Results.Ok() : Results.NotFound());

        app.MapPost("portal/SupplierRegistries/supplierregistrycounts", (List<Guid> codes) =>
            codes.Distinct().Where(code => Registries.Any(r => r.Code == code)).ToDictionary(code => code, code => new SupplierRegistryCountsDto
            {
                Registrations = Registrations.Count(x => x.SupplierRegistryCode == code),
                Approved = Registrations.Count(x => x.SupplierRegistryCode == code && x.IsApproved),
            }));

        app.MapGet("portal/SupplierRegistries/getlocalizations", (string selectedLanguge) =>
            Registries.SelectMany(r => r.Localizations ?? []).Where(l => l.LanguageCode == selectedLanguge).ToList());
    }
}
