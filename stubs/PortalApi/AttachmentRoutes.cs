using VeldaBex.PortalService.Dtos;

namespace PortalApi;

// Customer attachments: files that a supplier (SenderPartyId) uploads in an attachment category.
public static class AttachmentRoutes
{
    public static readonly List<AttachmentCategoryDTO> Categories =
    [
        new() { Code = Guid.Parse("a1000000-0000-0000-0000-000000000001"), Name = "Tax clearance certificate" },
        new() { Code = Guid.Parse("a1000000-0000-0000-0000-000000000002"), Name = "ISO 9001 certificate" },
    ];

    public static readonly List<CustomersAttachmentDto> Files = [];

    public static void Map(WebApplication app)
    {
        app.MapGet("portal/attachments", () => Categories);

        app.MapGet("portal/attachments/single/{code:guid}", (Guid code) =>
            Categories.FirstOrDefault(c => c.Code == code) is { } category ? Results.Ok(category) : Results.NotFound());

        app.MapPost("portal/attachments", (AttachmentCategoryDTO category) =>
        {
            category.Code = Guid.NewGuid();
            Categories.Add(category);
            return category;
        });

        app.MapPut("portal/attachments", (AttachmentCategoryDTO changed) =>
        {
            var category = Categories.FirstOrDefault(c => c.Code == changed.Code);
            if (category == null)
            {
                return Results.NotFound();
            }
            category.Name = changed.Name;
            return Results.Ok();
        });

        app.MapDelete("portal/attachments", (Guid attachmentCategoryCode) =>
            Categories.RemoveAll(c => c.Code == attachmentCategoryCode) > 0 ? Results.Ok() : Results.NotFound());

        app.MapPost("portal/attachments/customersattachments", (List<CustomersAttachmentDto> files) => Save(Files, files));

        app.MapDelete("portal/attachments/attachement", (int attachementId) =>
            Files.RemoveAll(f => f.Id == attachementId) > 0 ? Results.Ok() : Results.NotFound());

        app.MapGet("portal/attachments/downloadfile", (int attachementId) => Download(Files.Where(f => f.Id == attachementId)));

        app.MapGet("portal/noname/attachments/getimage", (string containername, string imagePath) =>
            Download(Files.Where(f => f.ContainerName == containername && f.FileName == imagePath)));

        // senderPartyId 0 (the SDK's default): every organization with a file of that category.
        app.MapGet("portal/attachments/organizations", (Guid categoryCode, int senderPartyId) =>
            Organizations(Files.Where(f => f.CategoryCode == categoryCode && (senderPartyId == 0 || f.SenderPartyId == senderPartyId))));

        app.MapGet("portal/attachments/categories/FileCount", (int senderPartyId) =>
            Categories.Select(c => new OrganizationsFileCountDto
            {
                CategoryCode = c.Code, Name = c.Name, FileCount = Files.Count(f => f.CategoryCode == c.Code && f.SenderPartyId == senderPartyId),
            }).ToList());

        app.MapGet("portal/attachments/categoryAttachmentCount", (Guid categoryCode) =>
            Categories.Any(c => c.Code == categoryCode)
                ? Results.Ok(Files.Where(f => f.CategoryCode == categoryCode).Select(f => f.SenderPartyId).Distinct().Count()) : Results.NotFound());

        // The SDK sends an empty value for an open end of the range.
        app.MapGet("portal/attachments/expiration", (string fromDate, string toDate) =>
            Organizations(Files.Where(f => f.ExpirationDate != null && UserRoutes.InRange(f.ExpirationDate.Value, fromDate, toDate))));
    }

    public static List<CustomersAttachmentDto> Save(List<CustomersAttachmentDto> store, List<CustomersAttachmentDto> files)
    {
        foreach (var file in files)
        {
            file.Id = store.Count == 0 ? 1 : store.Max(f => f.Id) + 1;
            store.Add(file);
        }
        return files;
    }

    public static IResult Download(IEnumerable<CustomersAttachmentDto> found) =>
        found.FirstOrDefault() is { } file ? Results.File(file.Content, "application/octet-stream", file.FileName) : Results.NotFound();

    private static List<AttachmentOrganizationDto> Organizations(IEnumerable<CustomersAttachmentDto> files) =>
        files.Select(f => new AttachmentOrganizationDto
        {
            PartyId = f.SenderPartyId, Name = Store.Organizations.FirstOrDefault(o => o.Id == f.SenderPartyId)?.Name, AttachmentId = f.Id, ExpirationDate = f.ExpirationDate,
        }).ToList();
}
