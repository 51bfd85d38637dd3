/*
 * Starts the back end built by StandIn.Build once for the whole test collection and builds an SDK
 * service provider whose named HTTP clients all point at it. Test classes resolve SDK services
 * through Get.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using PortalApi;
using SDK;

namespace SDK.Tests;

// Starts the stand-in back end on a free loopback port and wires the SDK to it as a caller does.
public class StandInFixture : IAsyncLifetime
{
    public const string ClientId = "portal-tests";
    public const string ClientSecret = "tests-secret";

    private WebApplication app;
    private ServiceProvider provider;

    public string Address { get; private set; }

    public async Task InitializeAsync()
    {
        // Port 0 lets the operating system choose a free port; the sign-in client values are
        // passed as command-line configuration.
        app = StandIn.Build(["--urls", "http://127.0.0.1:0", "--SignIn:ClientId", ClientId, "--SignIn:ClientSecret", ClientSecret]);
        await app.StartAsync();
        // The bound address is known only after StartAsync, so it is read from app.Urls here.
        Address = app.Urls.First();
        Environment.SetEnvironmentVariable("AADE_BASE_ADDRESS", Address + "/");
        var services = new ServiceCollection();
        // Each named client the SDK uses gets the same base address, with a trailing slash so
        // relative paths append to it.
        foreach (var name in new[] { "GatewayClient", "public", "first" })
        {
            services.AddHttpClient(name, client => client.BaseAddress = new Uri(Address + "/"));
        }
        provider = services.AddSDKServices().BuildServiceProvider();
    }

    /// <summary>
    /// Each call resolves from a new scope, so scoped services are not shared between two Get
    /// calls.
    /// </summary>
    public object Get(Type service) => provider.CreateScope().ServiceProvider.GetRequiredService(service);

    public T Get<T>() => (T)Get(typeof(T));

    public async Task DisposeAsync()
    {
        await provider.DisposeAsync();
        await app.DisposeAsync();
    }
}

[CollectionDefinition("stand-in")]
public class StandInCollection : ICollectionFixture<StandInFixture>
{
}
