namespace SDK.Tests;

[Collection("stand-in")]
public class WiringTests(StandInFixture standIn)
{
    [Fact]
    public void EveryRegisteredInterfaceResolves()
    {
        // A fresh collection is used so the count reflects only what AddSDKServices adds.
        var registered = new Microsoft.Extensions.DependencyInjection.ServiceCollection().AddSDKServices();

        Assert.Equal(22, registered.Count);
        Assert.Contains(registered, d => d.ServiceType == typeof(Interfaces.IAppParametersService));
        foreach (var descriptor in registered)
        {
            Assert.IsAssignableFrom(descriptor.ServiceType, standIn.Get(descriptor.ServiceType));
        }
    }
}
