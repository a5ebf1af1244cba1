/*
 * Checks whole submits of each transaction kind against the mock service: the response fields, the
 * payloads published through EFPEventMediator, the validation failures and the progress events.
 * The singleton mediator stays alive across tests. So each handler is added just for one call and
 * removed in a finally block, and the collected payloads or steps are checked afterward.
 */
using System.Collections.Generic;
using System.Text;
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

namespace ServiceGateway.Tests
{
    public class SubmitTests
    {
        /// <summary>
        /// Every transaction kind here is expected to produce exactly one response. The count is
        /// checked before Item(0) is read.
        /// </summary>
        private static IEFPTransactionResponse SubmitOne(IEFPTransactionRequest request)
        {
            IEFPTransactionResponseList responses = Requests.Service.SubmitTransaction(request);
            Assert.Equal(1, responses.Count);
            return responses.Item(0);
        }

        /// <summary>
        /// Subscribes payloads.Add to PaymentPayload for the length of one submit, so every payload
        /// that submit publishes ends up in the list.
        /// </summary>
        private static IEFPTransactionResponse SubmitOne(IEFPTransactionRequest request, List<string> payloads)
        {
            PaymentPayloadEvent listener = payloads.Add;
            EFPEventMediator.GetInstance().PaymentPayload += listener;
            try
            {
                return SubmitOne(request);
            }
            finally
            {
                // Removing the handler keeps later tests from writing into this test's list.
                EFPEventMediator.GetInstance().PaymentPayload -= listener;
            }
        }

        [Fact]
        public void PaymentSubmitsThroughTheMock()
        {
            IEFPTransactionRequest request = Requests.PaymentRequest("PAY-1");
            request.PaymentTransaction.TransactionHeader.AgencyCredentials.Name = "Mary Smith-Jones";
            List<string> payloads = new List<string>();
            IEFPTransactionResponse response = SubmitOne(request, payloads);
            // Assert.Single also proves that a plain payment publishes exactly one payload.
            string payload = Assert.Single(payloads);

            Assert.Equal("PAY-1", response.TransactionId);
            Assert.Equal(TransactionType.Payment, response.TransactionType);
            Assert.Equal("AGENCY_ACK", response.StatusCode);
            Assert.Contains("<TaxPeriodBeginDate>2026-01-01</TaxPeriodBeginDate>", payload);
            Assert.Contains("<DateSigned>2026-04-02</DateSigned>", payload);
            // A name with a space and a hyphen passes into the payload XML unchanged.
            Assert.Contains("<Name>Mary Smith-Jones</Name>", payload);
        }

        [Fact]
        public void BlankSenderEmailIsRefused()
        {
            IEFPTransactionRequest request = Requests.PaymentRequest("PAY-2");
            // An empty sender email is refused with the InvalidEmail error type, not a generic
            // validation error.
            request.ServiceCredentials.SenderEmail = "";

            ValidationException error = Assert.Throws<ValidationException>(() => Requests.Service.SubmitTransaction(request));
            Assert.Equal(EFPErrorType.InvalidEmail, error.ErrorType);
        }

        [Fact]
        public void FilingSubmitsAndAnUnknownFrequencyIsRefused()
        {
            IEFPTransactionRequest request = Requests.Request();
            request.FilingTransaction = new EFPFilingTransaction();
            request.FilingTransaction.TransactionHeader = Requests.Header();
            request.FilingTransaction.Filing = Requests.Filing("FIL-1");

            IEFPTransactionResponse response = SubmitOne(request);
            Assert.Equal("FIL-1", response.TransactionId);
            Assert.Equal(TransactionType.Filing, response.TransactionType);

            request.FilingTransaction.Filing = Requests.Filing("FIL-2", "FORTNIGHTLY");
            // The generic Assert.Throws needs this exact type, so an unsupported frequency must
            // raise a plain GatewayException and not a subclass such as ValidationException. Its
            // message has to name the rejected code.
            GatewayException error = Assert.Throws<GatewayException>(() => Requests.Service.SubmitTransaction(request));
            Assert.Contains("FORTNIGHTLY", error.Message);
        }

        [Fact]
        public void W2WarehousingComesBackWithItsTransactionId()
        {
            IEFPTransactionRequest request = Requests.Request();
            request.W2WarehousingTransaction = new EFPW2WarehousingTransaction();
            request.W2WarehousingTransaction.TransactionHeader = Requests.Header();
            request.W2WarehousingTransaction.Filing = Requests.Filing("W2-1");

            IEFPTransactionResponse response = SubmitOne(request);
            Assert.Equal("W2-1", response.TransactionId);
            Assert.Equal(TransactionType.W2Warehouse, response.TransactionType);
        }

        [Fact]
        public void PaymentAndFilingPublishesADualPayloadAndMapsBack()
        {
            IEFPTransactionRequest request = Requests.Request();
            request.PaymentAndFilingTransaction = new EFPPaymentAndFilingTransaction();
            request.PaymentAndFilingTransaction.TransactionHeader = Requests.Header();
            request.PaymentAndFilingTransaction.Payment = Requests.Payment("PF-1");
            request.PaymentAndFilingTransaction.Filing = Requests.Filing("PF-1");

            List<string> payloads = new List<string>();
            IEFPTransactionResponse response = SubmitOne(request, payloads);

            Assert.Equal("PF-1", response.TransactionId);
            Assert.Equal(TransactionType.PaymentAndFiling, response.TransactionType);
            Assert.Equal("PF-1", request.PaymentAndFilingTransaction.Payment.TransactionId);

            // The dual payload is the one starting with control character U+0002. List.Find
            // returns null when no payload matches, which is why NotNull is checked next.
            string dual = payloads.Find(p => p[0] == '\u0002');
            Assert.NotNull(dual);
            // The frame is laid out by position: 1 to 12 hold a 12-character zero-padded field, 13
            // to 16 hold "FORM", and the XML document starts at 17.
            Assert.Equal("000000000004", dual.Substring(1, 12));
            Assert.Equal("FORM", dual.Substring(13, 4));
            Assert.StartsWith("<?xml", dual.Substring(17));
            Assert.Contains("<TaxpayerIdentifier>user1</TaxpayerIdentifier>", dual);
        }

        [Fact]
        public void NewEnrollmentIsTransformedSignedAndPublished()
        {
            IEFPTransactionRequest request = Requests.Request();
            request.EnrollmentTransaction = new EFPEnrollmentTransaction();
            request.EnrollmentTransaction.TransactionHeader = Requests.Header();
            request.EnrollmentTransaction.TransactionHeader.AgencyCredentials.Signature = "Jane Payer";
            request.EnrollmentTransaction.Enrollment = new EFPEnrollment();
            request.EnrollmentTransaction.Enrollment.TransactionId = "ENR-1";
            request.EnrollmentTransaction.Enrollment.AgencyCode = "CA";
            request.EnrollmentTransaction.Enrollment.EnrollmentGroupId = EnrollmentTypes.NEW;
            request.EnrollmentTransaction.Enrollment.Payload =
                "<?xml version=\"1.0\"?><enrollment><Signature>sig</Signature><liabilitySummary><amount>5</amount></liabilitySummary></enrollment>";

            string published = null;
            EnrollmentPayloadEvent listener = payload => published = payload;
            EFPEventMediator.GetInstance().EnrollmentPayload += listener;
            try
            {
                IEFPTransactionResponse response = SubmitOne(request);
                Assert.Equal("ENR-1", response.TransactionId);
                Assert.Equal(TransactionType.Enrollment, response.TransactionType);
                // The transform removes the payload's Signature element. It puts
                // strucLiabilityEntityCd, carrying the group id NEW, first inside
                // liabilitySummary, ahead of the existing amount. It also adds userCreateUserId
                // taken from the header's agency Signature.
                Assert.DoesNotContain("<Signature>", published);
                Assert.Contains("<liabilitySummary><strucLiabilityEntityCd>NEW</strucLiabilityEntityCd><amount>5</amount>", published);
                Assert.Contains("<userCreateUserId>Jane Payer</userCreateUserId>", published);

                // Resetting this to null lets the next assertion prove that the refused RENEW
                // submit published nothing.
                published = null;
                request.EnrollmentTransaction.Enrollment.EnrollmentGroupId = "RENEW";
                Assert.Throws<GatewayException>(() => Requests.Service.SubmitTransaction(request));
                Assert.Null(published);

                request.EnrollmentTransaction.Enrollment.Payload = null;
                // The group id is still RENEW here. Getting a ValidationException instead of the
                // plain GatewayException shows that the missing payload is caught before the group
                // id is checked.
                Assert.Throws<ValidationException>(() => Requests.Service.SubmitTransaction(request));
            }
            finally
            {
                EFPEventMediator.GetInstance().EnrollmentPayload -= listener;
            }
        }

        [Fact]
        public void ProgressEndsCompleteAtOneHundred()
        {
            List<EFPProgressEventArgs> steps = new List<EFPProgressEventArgs>();
            GatewayProgressEvent listener = steps.Add;
            EFPEventMediator.GetInstance().GatewayProgress += listener;
            try
            {
                Requests.Service.SubmitTransaction(Requests.PaymentRequest("PAY-3"));
            }
            finally
            {
                EFPEventMediator.GetInstance().GatewayProgress -= listener;
            }

            // The list is read only after the handler is removed. It needs at least three steps: a
            // first step that is not complete, and a last step at 100 that is complete.
            Assert.True(steps.Count > 2);
            EFPProgressEventArgs last = steps[steps.Count - 1];
            Assert.Equal(100, last.Progress);
            Assert.True(last.Complete);
            Assert.False(steps[0].Complete);
        }
    }
}
