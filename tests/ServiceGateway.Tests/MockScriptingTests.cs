/*
 * Checks how submissions through Requests.Service turn scripted mock replies and SOAP faults into
 * responses and typed exceptions. Replies and faults are scripted by setting delegates on the
 * EFPEventMediator singleton. Each test clears its delegate in a finally block, because the
 * singleton is shared by every later submit. The last theory scripts nothing, and the payment
 * amount alone decides which fault comes back.
 */
using System;
using System.Web.Services.Protocols;
using System.Xml;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Services.EFE;
using Xunit;

namespace ServiceGateway.Tests
{
    public class MockScriptingTests
    {
        /// <summary>
        /// Builds a client SOAP fault whose detail holds one element named after the fault code,
        /// with solution and code children. The tests expect the element name to choose the error
        /// type, the fault message to become the problem text, and the children to become the
        /// solution text and error code.
        /// </summary>
        private static SoapException Fault(string code)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode detail = doc.CreateElement("detail");
            XmlNode first = detail.AppendChild(doc.CreateElement(code));
            first.AppendChild(doc.CreateElement("solution")).InnerText = "Try again tomorrow";
            first.AppendChild(doc.CreateElement("code")).InnerText = "E42";
            return new SoapException("The service refused it", SoapException.ClientFaultCode, "", detail);
        }

        [Fact]
        public void RequestedResponsesAreMappedAndReturned()
        {
            StatusMessageType status = new StatusMessageType();
            status.clientFilingId = "PAY-9";
            status.tokenId = 55;
            status.filingState = FilingStateType.EFE_ACK;
            status.submissionType = SubmissionType.PAYMENT;
            status.details = new MsgDetailsType[] { new MsgDetailsType() };
            status.details[0].Item = new ErrorDetailsType { errorCode = "R1", problemMsg = "bad", solutionMsg = "fix" };

            // Every submit now returns this one status, so TokenId 55, the filing state's name
            // EFE_ACK and the error detail's solutionMsg "fix" are expected to come straight from
            // it.
            EFPEventMediator.GetInstance().RequestedResponse = () => new StatusMessageType[] { status };
            try
            {
                IEFPTransactionResponse response = Requests.Service.SubmitTransaction(Requests.PaymentRequest("PAY-9")).Item(0);
                Assert.Equal(55, response.TokenId);
                Assert.Equal("EFE_ACK", response.StatusCode);
                Assert.Equal("fix", ((IEFPTransactionError)response.Errors.Item(0)).SolutionDescription);
            }
            finally
            {
                // If this stayed set, every later test's submit would get the PAY-9 status no
                // matter what it sent.
                EFPEventMediator.GetInstance().RequestedResponse = null;
            }
        }

        [Theory]
        [InlineData("Duplicate", typeof(ValidationException), EFPErrorType.DuplicateFiling)]
        [InlineData("SecurityLimit", typeof(SecurityException), EFPErrorType.SecurityLimit)]
        [InlineData("InvalidRoutingTransitNumber", typeof(ValidationException), EFPErrorType.InvalidRTN)]
        public void RequestedSoapFaultsAreTranslated(string code, Type expected, EFPErrorType errorType)
        {
            EFPEventMediator.GetInstance().RequestedSoapException = () => Fault(code);
            try
            {
                // The non-generic Assert.Throws matches the exact type only. The as-cast relies on
                // each expected type being a GatewayException; otherwise error is null and the
                // next line throws.
                GatewayException error = Assert.Throws(expected, () => Requests.Service.SubmitTransaction(Requests.PaymentRequest("PAY-8"))) as GatewayException;
                Assert.Equal(errorType, error.ErrorType);
                Assert.Equal("The service refused it", error.UserProblemMessage);
                Assert.Equal("Try again tomorrow", error.UserSolutionMessage);
                Assert.Equal("E42", error.ErrorCode);
            }
            finally
            {
                EFPEventMediator.GetInstance().RequestedSoapException = null;
            }
        }

        [Fact]
        public void AFaultWithAnEmptyDetailIsAServerFault()
        {
            // The detail element has no child, so there is no fault-code element to translate, and
            // the test expects ServerFault.
            EFPEventMediator.GetInstance().RequestedSoapException = () =>
                new SoapException("The service failed", SoapException.ServerFaultCode, "", new XmlDocument().CreateElement("detail"));
            try
            {
                ServiceException error = Assert.Throws<ServiceException>(() => Requests.Service.SubmitTransaction(Requests.PaymentRequest("PAY-10")));
                Assert.Equal(EFPErrorType.ServerFault, error.ErrorType);
            }
            finally
            {
                EFPEventMediator.GetInstance().RequestedSoapException = null;
            }
        }

        [Theory]
        [InlineData(0.01, typeof(ServiceException), EFPErrorType.ServerFault)]
        [InlineData(0.12, typeof(ServiceException), EFPErrorType.ServerFault)]
        [InlineData(0.14, typeof(NetworkException), EFPErrorType.Network)]
        [InlineData(0.16, typeof(ServiceException), EFPErrorType.ServerFault)]
        [InlineData(0.17, typeof(SecurityException), EFPErrorType.SSL)]
        [InlineData(0.18, typeof(NetworkException), EFPErrorType.Unhandled)]
        public void PaymentAmountFaultsAreMapped(double amount, Type expected, EFPErrorType errorType)
        {
            // The exception class and ErrorType are checked separately because they can differ:
            // 0.18 gives a NetworkException whose type is Unhandled, not Network.
            GatewayException error = Assert.Throws(expected, () => Requests.Service.SubmitTransaction(Requests.PaymentRequest("PAY-7", amount))) as GatewayException;
            Assert.Equal(errorType, error.ErrorType);
        }
    }
}
