using VeldaBex.PortalService.Dtos;

namespace PortalApi;

public static class CompanyProfileRoutes
{
    static readonly List<CompanyProfileDto> Profiles = [];
    static readonly List<AssignProfileToOrganizationDto> Assignments = [];
    static readonly List<ProfileRequirementDto> Requirements = [];
    static int lastAssignmentId;

    public static void Map(WebApplication app)
    {
        // Each profile comes back named in the selected language where it has that localization.
        app.MapGet("portal/noname/companyprofiles/GetByCustomerCode/{customerCode:guid}", (Guid customerCode, string selectedLanguage) =>
            Profiles.Where(p => p.CustomerCode == customerCode).Select(p => new CompanyProfileDto
            {
                Code = p.Code,
                CustomerCode = p.CustomerCode,
                Name = p.Localizations?.FirstOrDefault(l => l.LanguageCode == selectedLanguage)?.Name ?? p.Name,
                Localizations = p.Localizations,
            }).ToList());

        app.MapPost("portal/companyprofiles/upsert", (CompanyProfileDto profile) =>
        {
            var index = Profiles.FindIndex(p => p.Code == profile.Code);
            if (profile.Code != Guid.Empty && index < 0)
            {
                return Results.NotFound();
            }
            if (index < 0)
            {
                profile.Code = Guid.NewGuid();
                Profiles.Add(profile);
            }
            else
            {
                Profiles[index] = profile;
            }
            profile.Localizations?.ForEach(l => l.CompanyProfileCode = profile.Code);
            return Results.Ok(profile);
        });

        app.MapDelete("portal/companyprofiles/delete/{code:guid}", (Guid code) =>
        {
            Assignments.RemoveAll(a => a.ProfileCode == code);
            Requirements.RemoveAll(r => r.ProfileCode == code);
            return Profiles.RemoveAll(p => p.Code == code) > 0;
        });

        // One profile per organization: assigning again moves the organization to the new profile.
        app.MapPost("portal/noname/companyprofiles/AssignProfileToOrganization", (AssignProfileToOrganizationDto assign) =>
        {
            if (!Store.Organizations.Any(o => o.Id == assign.OrganizationId) || !Profiles.Any(p => p.Code == assign.ProfileCode))
            {
                return Results.NotFound();
            }
            var found = Assignments.FirstOrDefault(a => a.OrganizationId == assign.OrganizationId);
            if (found == null)
            {
                Assignments.Add(found = new() { Id = ++lastAssignmentId, OrganizationId = assign.OrganizationId });
            }
            found.ProfileCode = assign.ProfileCode;
            return Results.Ok(found.Id);
        });

        app.MapPost("portal/companyprofiles/SetProfileRequirements/{profileCode:guid}", (Guid profileCode, List<ProfileRequirementDto> requirements) =>
        {
            if (!Profiles.Any(p => p.Code == profileCode))
            {
                return Results.NotFound();
            }
            Requirements.RemoveAll(r => r.ProfileCode == profileCode);
            requirements.ForEach(r => r.ProfileCode = profileCode);
            Requirements.AddRange(requirements);
            return Results.Ok(true);
        });

        app.MapGet("portal/companyprofiles/GetRequirements/{languageCode?}", (string languageCode) =>
            Assignments.SelectMany(a => Requirements
                .Where(r => r.ProfileCode == a.ProfileCode && (string.IsNullOrEmpty(languageCode) || r.LanguageCode == languageCode))
                .Select(r => new OrganizationsRequirementDto { OrganizationId = a.OrganizationId, Name = r.Name })).ToList());

        app.MapGet("portal/companyprofiles/localizations", (string languageCode) =>
            Profiles.SelectMany(p => p.Localizations ?? []).Where(l => l.LanguageCode == languageCode).ToList());
    }
}
