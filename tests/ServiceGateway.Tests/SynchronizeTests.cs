/*
 * Checks Synchronize in the mode Requests sets up, through a helper that builds credentials for a
 * given version. The helper overrides the legal name and sender ID and fixes LastToken at 7. For
 * versions 2009.30 and 2009.31 the returned messages are built from those fields. Other versions
 * get a fixed pair of messages.
 */
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

namespace ServiceGateway.Tests
{
    public class SynchronizeTests
    {
        /// <summary>
        /// The defaults pass credential validation. Each test varies only the version, and where
        /// needed the name and ID.
        /// </summary>
        private static IEFPTransactionResponseList Synchronize(string version, string legalName = "Acme Widgets", string senderId = "12-3456789")
        {
            IEFPSynchronizeRequest request = new EFPSynchronizeRequest();
            request.ServiceCredentials = Requests.Credentials(version);
            request.ServiceCredentials.LegalName = legalName;
            request.ServiceCredentials.SenderId = senderId;
            // Static messages echo this value as their TokenId, which is why 7 is asserted below.
            request.LastToken = 7;
            return Requests.Service.Synchronize(request);
        }

        [Fact]
        public void OtherVersionsGetTheMocksTwoMessagesSortedByToken()
        {
            IEFPTransactionResponseList responses = Synchronize("2011.1");

            Assert.Equal(2, responses.Count);
            // The two messages come back ordered by ascending token.
            Assert.True(responses.Item(0).TokenId < responses.Item(1).TokenId);
            Assert.Equal("AGENCY_ACK", responses.Item(0).StatusCode);
            Assert.Equal(1, responses.Item(0).Acks.Count);
            Assert.Equal(MessageScope.CLIENT_APP, responses.Item(1).Scope);
        }

        [Fact]
        public void StaticMessagesCarryAcksOrErrorsAndTheStateOfTheirSenderIdCode()
        {
            // Each comma-separated name becomes one response paired with the code at the same
            // position. T-1 with D064 gives AGENCY_ACK, and T-2 with D067 gives AGENCY_REJECT.
            IEFPTransactionResponseList acked = Synchronize("2009.30", "T-1,T-2", "D064,D067");
            Assert.Equal(2, acked.Count);
            for (int i = 0; i < acked.Count; i++)
            {
                IEFPTransactionResponse response = acked.Item(i);
                Assert.Equal(1, response.Acks.Count);
                Assert.Equal(0, response.Errors.Count);
                Assert.Equal(7, response.TokenId);
                Assert.Equal(response.TransactionId == "T-1" ? "AGENCY_ACK" : "AGENCY_REJECT", response.StatusCode);
            }

            // On 2009.31 the name becomes an agency error code. Here E100 with D070 gives one
            // error and status AGENCY_SUBMIT.
            IEFPTransactionResponseList rejected = Synchronize("2009.31", "E100", "D070");
            IEFPTransactionResponse error = rejected.Item(0);
            Assert.Equal("AGENCY_SUBMIT", error.StatusCode);
            Assert.Equal(1, error.Errors.Count);
            Assert.Equal("E100", ((IEFPTransactionError)error.Errors.Item(0)).AgencyErrorCode);
        }

        [Fact]
        public void CredentialsAreCheckedBeforeSynchronizing()
        {
            // An empty legal name fails validation with MissingLegalName instead of returning
            // messages.
            ValidationException error = Assert.Throws<ValidationException>(() => Synchronize("2011.1", ""));
            Assert.Equal(EFPErrorType.MissingLegalName, error.ErrorType);
        }
    }
}
