/*
 * Declares the contracts that callers fill and the gateway reads. They cover a payment with its
 * bank account, amounts, contacts and subcategories, and transaction wrappers that pair a header
 * with a payment, a filing or both. There are also a synchronize request, a status request, and
 * both a typed and an untyped list shape. Only interfaces live here, so all behaviour comes from
 * the implementing classes.
 */
using System;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// Interfaces of the Api classes that a caller fills and the gateway reads.
    /// </summary>
    public interface IEFPPayment
    {
        string AgencyCode { get; set; }
        string AgencyDescription { get; set; }
        string PaymentDescription { get; set; }
        string PaymentTemplateId { get; set; }
        string FrequencyId { get; set; }
        string TransactionId { get; set; }
        DateTime SettlementDate { get; set; }
        string TIN { get; set; }
        string StateEIN { get; set; }
        string TaxpayerName { get; set; }
        bool IsBusiness { get; set; }
        DateTime FilingPeriodStart { get; set; }
        DateTime FilingPeriodEnd { get; set; }
        string FilingPeriodDescription { get; set; }
        StateAccountTypes StateAccountType { get; set; }
        double TaxLiabilityAmount { get; set; }
        string ReasonCode { get; set; }
        string ReasonCodeDescription { get; set; }
        DateTime PayrollDate { get; set; }
        /// <summary>
        /// Subcategories has a setter, and CreateSubcategory returns a subcategory object to fill.
        /// </summary>
        IEFPSubcategoryList Subcategories { get; set; }
        IEFPSubcategory CreateSubcategory();
        IEFPBankAccount BankAccount { get; set; }
        IEFPPaymentInformation PaymentInformation { get; set; }
        IEFPContactInformation TaxpayerInformation { get; set; }
        IEFPContactInformation ContactInformation { get; set; }
    }

    public interface IEFPPaymentTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; set; }
        IEFPPayment Payment { get; set; }
    }

    /// <summary>
    /// Unlike IEFPSubcategoryList and IEFPTransactionResponseList, this list also offers Delete and
    /// Clear.
    /// </summary>
    public interface IEFPPaymentTransactionList
    {
        int Count { get; }
        IEFPPaymentTransaction Item(int index);
        int Add(IEFPPaymentTransaction value);
        void Delete(int index);
        void Clear();
    }

    /// <summary>
    /// Carries a payment and a filing under one header, while the separate payment and filing
    /// transactions each carry only one of them.
    /// </summary>
    public interface IEFPPaymentAndFilingTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; set; }
        IEFPPayment Payment { get; set; }
        IEFPFiling Filing { get; set; }
    }

    public interface IEFPFilingTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; set; }
        IEFPFiling Filing { get; set; }
    }

    public interface IEFPW2WarehousingTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; set; }
        IEFPFiling Filing { get; set; }
        WorkflowConfigFlags ConfiguredWorkflow { get; set; }
    }

    public interface IEFPSynchronizeRequest
    {
        IEFPServiceCredentials ServiceCredentials { get; set; }
        /// <summary>
        /// Int64, matching TokenId on each response, so a token taken from a response fits without
        /// conversion; the example starts from 0.
        /// </summary>
        Int64 LastToken { get; set; }
    }

    public interface IEFPBankAccount
    {
        bool IsChecking { get; set; }
        string AccountNumber { get; set; }
        string RoutingTransitNumber { get; set; }
        string AccountHolderName { get; set; }
        bool IsBusinessAccount { get; set; }
        string BankName { get; set; }
    }

    public interface IEFPContactInformation
    {
        string Name { get; set; }
        string Address { get; set; }
        string City { get; set; }
        string State { get; set; }
        string PostalCode { get; set; }
        string Phone { get; set; }
        string EmailAddress { get; set; }
        string Title { get; set; }
    }

    /// <summary>
    /// All four amounts are binary double values, so an amount such as 1234.56 is held as the
    /// nearest representable number.
    /// </summary>
    public interface IEFPPaymentInformation
    {
        double PaymentAmountTotal { get; set; }
        double CreditAmount { get; set; }
        string CreditMemo { get; set; }
        double DebitAmount { get; set; }
    }

    public interface IEFPSubcategory
    {
        String Type { get; set; }
        double Amount { get; set; }
        double WagesSubjectToTax { get; set; }
        String Description { get; set; }
    }

    public interface IEFPStatusRequest
    {
        string TransactionId { get; set; }
        /// <summary>
        /// FilingId is Int64, the same type as FilingId on a response.
        /// </summary>
        Int64 FilingId { get; set; }
    }

    public interface IEFPList
    {
        Int32 Count { get; }
        /// <summary>
        /// Item returns Object and Add takes Object, so any value can go in and readers must cast,
        /// as the example does with errors.
        /// </summary>
        Object Item(Int32 index);
        Int32 Add(Object value);
        void Delete(Int32 index);
        void Clear();
    }
}
