/*
 * Test helpers that build the gateway's request objects from fixed sample values: credentials, an
 * agency header, a quarterly payment, a tax filing, and a payment request that combines them. Each
 * call creates new objects, except the service and the request factory, which come from the
 * broker's singleton.
 */
using System;
using Intuit.Payroll.ServiceGateway.Api;
using Xunit;

// The singletons (mediator, service provider) are shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ServiceGateway.Tests
{
    /// <summary>
    /// Builds the requests that a payroll program sends.
    /// </summary>
    internal static class Requests
    {
        /// <summary>
        /// A static constructor runs once, before any member of Requests is first used, so this
        /// mode is set before any helper builds a request.
        /// </summary>
        static Requests()
        {
            // App.config sets EfpFilerMockUsed, but under Mono's test host the SOAP proxy that the
            // provider creates first swaps the configuration system, and AppSettings loses the
            // test's App.config; so the tests put the provider in the mode that App.config names.
            EfeFilerServiceProvider.GetInstance().SetAdapterMode(false);
        }

        /// <summary>
        /// This is a property, so each read asks the broker again rather than keeping its own copy.
        /// </summary>
        public static IEFPService Service
        {
            get { return EFPObjectBroker.GetInstance().GetEFPService(); }
        }

        /// <summary>
        /// Only version can be varied by a test, and it defaults to 2011.1; every other field is a
        /// fixed sample value.
        /// </summary>
        public static IEFPServiceCredentials Credentials(string version = "2011.1")
        {
            IEFPServiceCredentials credentials = new EFPServiceCredentials();
            credentials.ServiceKey = "SVC-123";
            credentials.SubscriptionKey = "SUB9";
            credentials.SenderId = "12-3456789";
            credentials.LegalName = "Acme Widgets";
            credentials.SenderEmail = "payroll@acme.example";
            credentials.Version = version;
            return credentials;
        }

        public static IEFPTransactionRequest Request()
        {
            // The request comes from the broker's factory instead of a constructor, and is then
            // given a fresh credentials object.
            IEFPTransactionRequest request = EFPObjectBroker.GetInstance().CreateEFPTransactionRequest();
            request.ServiceCredentials = Credentials();
            return request;
        }

        public static IEFPTransactionHeader Header()
        {
            IEFPTransactionHeader header = new EFPTransactionHeader();
            // These lines fill the AgencyCredentials that the new header exposes; the helper never
            // assigns one itself.
            header.AgencyCredentials.UserID = "user1";
            header.AgencyCredentials.PIN = "1234";
            header.AgencyCredentials.Password = "secret";
            header.AgencyCredentials.PhoneNumber = "(555) 123-4567";
            header.AgencyCredentials.DateSigned = new DateTime(2026, 4, 2);
            return header;
        }

        public static IEFPPayment Payment(string transactionId, double amount = 1234.56)
        {
            IEFPPayment payment = new EFPPayment();
            payment.TransactionId = transactionId;
            payment.AgencyCode = "IRS";
            payment.PaymentTemplateId = "941";
            // A quarterly frequency with a period covering the first three months of the year,
            // settled after that period ends.
            payment.FrequencyId = CodeNames.FREQUENCY_CODE_QUARTERLY;
            payment.SettlementDate = new DateTime(2026, 4, 15);
            payment.FilingPeriodStart = new DateTime(2026, 1, 1);
            payment.FilingPeriodEnd = new DateTime(2026, 3, 31);
            payment.TIN = "12-3456789";
            payment.BankAccount.AccountNumber = "000123456";
            payment.BankAccount.RoutingTransitNumber = "021000021";
            // The same amount goes to the total, the debit and the single FIT subcategory. With
            // the default 1234.56, the subcategory equals the total, and any other amount keeps
            // all three equal.
            payment.PaymentInformation.PaymentAmountTotal = amount;
            payment.PaymentInformation.DebitAmount = amount;
            IEFPSubcategory subcategory = payment.CreateSubcategory();
            subcategory.Type = "FIT";
            subcategory.Amount = amount;
            payment.Subcategories.Add(subcategory);
            return payment;
        }

        public static IEFPFiling Filing(string transactionId, string frequencyId = CodeNames.FREQUENCY_CODE_QUARTERLY)
        {
            IEFPFiling filing = new EFPFiling();
            filing.TransactionId = transactionId;
            filing.Form = new byte[] { 0x46, 0x4f, 0x52, 0x4d };
            filing.FilingPeriodStart = new DateTime(2026, 4, 1);
            filing.FilingPeriodEnd = new DateTime(2026, 6, 30);
            filing.AgencyCode = "IRS";
            filing.EngineVersion = "3.1";
            filing.FormSetId = "941";
            filing.FormSetVersion = "2026.1";
            filing.FormTemplateId = "941";
            // Only the frequency can vary; the period stays April through June whatever id a test
            // passes.
            filing.FrequencyId = frequencyId;
            return filing;
        }

        public static IEFPTransactionRequest PaymentRequest(string transactionId, double amount = 1234.56)
        {
            IEFPTransactionRequest request = Request();
            // The header and the payment go into a new EFPPaymentTransaction, so each call gives
            // an independent transaction.
            request.PaymentTransaction = new EFPPaymentTransaction();
            request.PaymentTransaction.TransactionHeader = Header();
            request.PaymentTransaction.Payment = Payment(transactionId, amount);
            return request;
        }
    }
}
