using SDK.Dtos;

namespace PortalApi;

// AADE tax registry stand-in, served at the root of AADE_BASE_ADDRESS: basic_rec from the organization with that VAT, else error_rec, both in a 200 answer.
public static class AadeRoutes
{
    public static void Map(WebApplication app)
    {
        app.MapGet("tax/{taxId}", (string taxId) =>
        {
            var organization = Store.Organizations.FirstOrDefault(o => o.Vat == taxId);
            var record = organization == null
                ? new Rg_Ws_Public2_Result_Rttype { error_rec = new Error_Rec { error_code = "RG_WS_PUBLIC_TAXPAYER_NF", error_descr = $"No taxpayer with AFM {taxId}" } }
                : new Rg_Ws_Public2_Result_Rttype { basic_rec = new Basic_Rec { afm = organization.Vat, onomasia = organization.Name, postal_address = organization.Address } };
            var response = new AadeResponseDto { info = new Info { body = new Body { rgwspublic2afmmethodresponse = new Rgwspublic2afmmethodresponse { result = new Result { rg_ws_public2_result_rttype = record } } } } };
            return Results.Ok(response);
        });
    }
}
