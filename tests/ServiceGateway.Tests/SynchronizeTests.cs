using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

namespace ServiceGateway.Tests
{
    public class SynchronizeTests
    {
        [Fact]
        public void OtherVersionsGetTheMocksTwoMessagesSortedByToken()
        {
            IEFPSynchronizeRequest request = new EFPSynchronizeRequest();
            request.ServiceCredentials = Requests.Credentials("2011.1");

            IEFPTransactionResponseList responses = Requests.Service.Synchronize(request);

            Assert.Equal(2, responses.Count);
            Assert.True(responses.Item(0).TokenId < responses.Item(1).TokenId);
            Assert.Equal("AGENCY_ACK", responses.Item(0).StatusCode);
            Assert.Equal(1, responses.Item(0).Acks.Count);
            Assert.Equal(MessageScope.CLIENT_APP, responses.Item(1).Scope);
        }
    }
}
