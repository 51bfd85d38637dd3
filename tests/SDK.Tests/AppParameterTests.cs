/*
 * Exercises AppParametersService through the shared fixture: a known parameter and valid client
 * credentials give values, while a bad parameter name or secret gives an empty result or an
 * exception.
 */
using SDK.Interfaces;
using SDK.Services;

namespace SDK.Tests;

[Collection("stand-in")]
public class AppParameterTests(StandInFixture standIn)
{
    /// <summary>
    /// The explicit cast to the concrete class makes both tests fail with InvalidCastException if
    /// the fixture resolves another IAppParametersService implementation.
    /// </summary>
    AppParametersService Parameters => (AppParametersService)standIn.Get<IAppParametersService>();

    [Fact]
    public async Task ParameterIsReadAndTokenIssued()
    {
        Assert.Equal("587", (await Parameters.GetAppParameter("Smtp"))["Port"]);
        Assert.NotEmpty(await Parameters.GetAccessToken(StandInFixture.ClientId, StandInFixture.ClientSecret, standIn.Address + "/realms/portal"));
    }

    [Fact]
    public async Task BadNamesAndSecretsGetNothing()
    {
        await Assert.ThrowsAsync<ArgumentNullException>(() => Parameters.GetAppParameter(""));
        Assert.Empty(await Parameters.GetAppParameter("NoSuchParameter"));
        Assert.Equal("", await Parameters.GetAccessToken(StandInFixture.ClientId, "wrong-secret", standIn.Address + "/realms/portal"));
    }
}
