/*
 * Looks up tax numbers through IAadeService. The Vat of the seeded organization at index 2 must
 * return a basic_rec with that organization's Name and Vat and no error_rec. An unknown number
 * must return only an error_rec with a non-empty error_code, and an empty number must throw.
 */
using PortalApi;
using SDK.Interfaces.Aade;

namespace SDK.Tests;

[Collection("stand-in")]
public class AadeTests(StandInFixture standIn)
{
    [Fact]
    public async Task OrganizationVatGivesItsRecordAndUnknownVatAnError()
    {
        var aade = standIn.Get<IAadeService>();
        var organization = Store.Organizations[2];

        var known = (await aade.GetAadeInfo(organization.Vat, default)).info.body.rgwspublic2afmmethodresponse.result.rg_ws_public2_result_rttype;
        var unknown = (await aade.GetAadeInfo("999999999", default)).info.body.rgwspublic2afmmethodresponse.result.rg_ws_public2_result_rttype;

        Assert.Equal(organization.Name, known.basic_rec.onomasia);
        Assert.Equal(organization.Vat, known.basic_rec.afm);
        Assert.Null(known.error_rec);
        Assert.Null(unknown.basic_rec);
        Assert.False(string.IsNullOrEmpty(unknown.error_rec.error_code));
        await Assert.ThrowsAsync<Exception>(() => aade.GetAadeInfo("", default));
    }
}
