/*
 * Checks that filtering support tickets by party 3 and a start date for creation returns exactly
 * one ticket, the one with the expected subject.
 */
using SDK.Interfaces.SupportTicket;
using VeldaBex.PortalService.Dtos.Filter;

namespace SDK.Tests;

[Collection("stand-in")]
public class SupportTicketTests(StandInFixture standIn)
{
    [Fact]
    public async Task TicketsAreFoundByPartyAndCreationDate()
    {
        var criteria = new SupportTicketDtoCriteria { PartyId = 3, CreatedFrom = new DateTime(2025, 6, 1) };

        var found = await standIn.Get<ISupportTicketService>().GetSupportTickets(criteria, default);

        var ticket = Assert.Single(found);
        Assert.Equal("Wrong CPV category shown", ticket.Subject);
    }
}
