using VeldaBex.PortalService.Dtos;

namespace PortalApi;

// The stand-in's shared in-memory state, seeded at start; each route file keeps the lists only it uses.
public static class Store
{
    public static readonly List<LanguageDto> Languages =
    [
        new() { Id = 1, Code = "el", Name = "Ελληνικά" },
        new() { Id = 2, Code = "en", Name = "English" },
        new() { Id = 3, Code = "de", Name = "Deutsch" },
    ];

    public static readonly List<OrganizationDto> Organizations =
    [
        new() { Id = 1, Name = "Ministry of Health Procurement", Vat = "090000001", Address = "Aristotelous 17, Athens", IsActive = true, IsAdministration = true, CreatedAt = new DateTime(2024, 1, 10) },
        new() { Id = 2, Name = "North General Hospital", Vat = "090000002", Address = "Egnatia 50, Thessaloniki", IsActive = true, CreatedAt = new DateTime(2024, 2, 1) },
        new() { Id = 3, Name = "Medisupply SA", Vat = "800100200", Address = "Kifisias 120, Marousi", IsActive = true, CreatedAt = new DateTime(2025, 3, 15) },
        new() { Id = 4, Name = "Orthotech Ltd", Vat = "800300400", Address = "Vouliagmenis 8, Glyfada", IsActive = false, CreatedAt = new DateTime(2025, 6, 20) },
    ];

    public static readonly List<CustomerDto> Customers =
    [
        new() { Id = 1, Code = "7c0e5b1a-3f2d-4e8a-9b61-0a4d2c8e1001", PartyId = 1, Name = "Ministry of Health", Languages = [Languages[0], Languages[1]] },
        new() { Id = 2, Code = "7c0e5b1a-3f2d-4e8a-9b61-0a4d2c8e1002", PartyId = 2, Name = "North General Hospital", Languages = [Languages[1], Languages[2]] },
    ];

    public static readonly List<UserDto> Users =
    [
        new() { Id = 1, Guid = Guid.Parse("11111111-1111-1111-1111-111111111111"), OrganizationId = 1, Name = "Eleni Admin", Email = "admin@moh.example", IsActive = true, CreatedAt = new DateTime(2024, 1, 10), UserGroupSystemCode = "MOH_ADMIN" },
        new() { Id = 2, Guid = Guid.Parse("22222222-2222-2222-2222-222222222222"), OrganizationId = 2, Name = "Nikos Buyer", Email = "buyer@ngh.example", IsActive = true, CreatedAt = new DateTime(2024, 2, 1), UserGroupSystemCode = "NGH_BUYER" },
        new() { Id = 3, Guid = Guid.Parse("33333333-3333-3333-3333-333333333333"), OrganizationId = 3, Name = "Maria Sales", Email = "sales@medisupply.example", IsActive = true, CreatedAt = new DateTime(2025, 3, 15), UserGroupSystemCode = "SUPPLIER_FILES" },
        new() { Id = 4, Guid = Guid.Parse("44444444-4444-4444-4444-444444444444"), OrganizationId = 4, Name = "Kostas Former", Email = "info@orthotech.example", IsActive = false, CreatedAt = new DateTime(2025, 6, 20), UserGroupSystemCode = "SUPPLIER" },
    ];
}
