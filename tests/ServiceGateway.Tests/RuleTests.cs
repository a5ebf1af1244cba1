/*
 * Checks validation and mapping rules that sit outside a full submit: sender-email syntax, the
 * fields a payment needs, how a filing's frequency becomes a tax period, and help-item lookup.
 */
using System;
using Intuit.Payroll.ServiceGateway;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Services.EFE;
using Xunit;

namespace ServiceGateway.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Both a display-name form and a semicolon-separated list count as valid. Record.Exception
        /// returns null when nothing is thrown, so "accepted" means no exception.
        /// </summary>
        [Theory]
        [InlineData("payroll@acme.example", true)]
        [InlineData("Payroll Desk <payroll@acme.example>", true)]
        [InlineData("a@acme.example; b@acme.example", true)]
        [InlineData("payroll at acme", false)]
        public void SenderEmailMustBeAnAddressOrABlockOfThem(string email, bool accepted)
        {
            IEFPServiceCredentials credentials = Requests.Credentials();
            credentials.SenderEmail = email;

            Exception error = Record.Exception(() => CredentialsValidator.ValidateForSync(credentials));
            Assert.Equal(accepted, error == null);
        }

        [Fact]
        public void PaymentsNeedAgencyCredentialsAndABankAccount()
        {
            IEFPTransactionRequest request = Requests.PaymentRequest("PAY-5");
            // Each case starts from a fresh request, so only one required field is missing at a
            // time and the ValidationException can come from that field alone.
            request.PaymentTransaction.TransactionHeader.AgencyCredentials.PIN = "";
            Assert.Throws<ValidationException>(() => Requests.Service.SubmitTransaction(request));

            request = Requests.PaymentRequest("PAY-6");
            request.PaymentTransaction.Payment.BankAccount.RoutingTransitNumber = null;
            Assert.Throws<ValidationException>(() => Requests.Service.SubmitTransaction(request));
        }

        /// <summary>
        /// Requests.Filing fixes the period. The item number is read in the unit the frequency
        /// picks: quarter 2, month 1 or 6, or week 27, all in year 2026.
        /// </summary>
        [Theory]
        [InlineData(WebApi.FREQID_QTR, ItemChoiceType.quarter, 2)]
        [InlineData(WebApi.FREQID_SMA, ItemChoiceType.month, 1)]
        [InlineData(WebApi.FREQID_SEMI_MONTHLY, ItemChoiceType.month, 6)]
        [InlineData(WebApi.FREQID_WEEKLY, ItemChoiceType.week, 27)]
        public void FilingPeriodFollowsTheFrequency(string frequencyId, ItemChoiceType element, int item)
        {
            IEFPFilingTransaction transaction = new EFPFilingTransaction();
            transaction.TransactionHeader = Requests.Header();
            transaction.Filing = Requests.Filing("FIL-3", frequencyId);

            PeriodType period = TaxReturnBuilder.ToTaxReturn(transaction).period;
            Assert.Equal(2026, period.year);
            Assert.Equal(element, period.ItemElementName);
            Assert.Equal(item, period.Item);
        }

        [Fact]
        public void HelpItemsAreFoundByFieldId()
        {
            Assert.Equal("SenderEmail", ResourceHelper.GetHelpItem("SenderEmail").fieldid);
            // An unknown field id gives null, not an exception.
            Assert.Null(ResourceHelper.GetHelpItem("NoSuchField"));
        }
    }
}
