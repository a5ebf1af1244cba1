using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

namespace ServiceGateway.Tests
{
    public class SubmitTests
    {
        [Fact]
        public void PaymentSubmitsThroughTheMock()
        {
            IEFPTransactionResponseList responses = Requests.Service.SubmitTransaction(Requests.PaymentRequest("PAY-1"));

            Assert.Equal(1, responses.Count);
            IEFPTransactionResponse response = responses.Item(0);
            Assert.Equal("PAY-1", response.TransactionId);
            Assert.Equal(TransactionType.Payment, response.TransactionType);
            Assert.Equal("AGENCY_ACK", response.StatusCode);
        }

        [Fact]
        public void BlankSenderEmailIsRefused()
        {
            IEFPTransactionRequest request = Requests.PaymentRequest("PAY-2");
            request.ServiceCredentials.SenderEmail = "";

            ValidationException error = Assert.Throws<ValidationException>(() => Requests.Service.SubmitTransaction(request));
            Assert.Equal(EFPErrorType.InvalidEmail, error.ErrorType);
        }
    }
}
