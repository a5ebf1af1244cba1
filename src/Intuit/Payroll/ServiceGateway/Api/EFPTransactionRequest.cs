/*
 * Models the outgoing side of a submit. EFPTransactionRequest holds the sender's service
 * credentials and one slot for each of five kinds of transaction. EFPServiceCredentials and
 * EFPAgencyCredentials carry identifying strings, and EFPTransactionHeader pairs agency
 * credentials with an e-mail notification flag. Constructors create the nested credential objects,
 * so chains like request.ServiceCredentials.SenderId and header.AgencyCredentials.PIN work on new
 * instances, while the transaction slots start null. Every property is a plain stored field that
 * accepts null and is not validated.
 */
using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public interface IEFPTransactionRequest
    {
        IEFPServiceCredentials ServiceCredentials { get; set; }
        IEFPPaymentTransaction PaymentTransaction { get; set; }
        IEFPFilingTransaction FilingTransaction { get; set; }
        IEFPEnrollmentTransaction EnrollmentTransaction { get; set; }
        IEFPPaymentAndFilingTransaction PaymentAndFilingTransaction { get; set; }
        IEFPW2WarehousingTransaction W2WarehousingTransaction { get; set; }
    }

    /// <summary>
    /// A request to submit one transaction, with the credentials of its sender.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPTransactionRequest : IEFPTransactionRequest
    {
        /// <summary>
        /// The example fills one slot per request; the class itself accepts any combination, none
        /// included.
        /// </summary>
        private IEFPServiceCredentials serviceCredentialsField;
        private IEFPPaymentTransaction paymentTransactionField;
        private IEFPFilingTransaction filingTransactionField;
        private IEFPEnrollmentTransaction enrollmentTransactionField;
        private IEFPPaymentAndFilingTransaction paymentAndFilingTransactionField;
        private IEFPW2WarehousingTransaction w2WarehousingTransactionField;

        public EFPTransactionRequest()
        {
            // Only the credentials are created up front. If a caller sets them to null through the
            // setter, chained writes such as ServiceCredentials.ServiceKey throw
            // NullReferenceException.
            this.serviceCredentialsField = new EFPServiceCredentials();
        }

        public IEFPServiceCredentials ServiceCredentials {
            get { return this.serviceCredentialsField; }
            set { this.serviceCredentialsField = value; }
        }

        /// <summary>
        /// The transaction slots have no default object, so a caller must assign one before writing
        /// into it, as the example does with a new EFPPaymentTransaction.
        /// </summary>
        public IEFPPaymentTransaction PaymentTransaction {
            get { return this.paymentTransactionField; }
            set { this.paymentTransactionField = value; }
        }

        public IEFPFilingTransaction FilingTransaction {
            get { return this.filingTransactionField; }
            set { this.filingTransactionField = value; }
        }

        public IEFPEnrollmentTransaction EnrollmentTransaction {
            get { return this.enrollmentTransactionField; }
            set { this.enrollmentTransactionField = value; }
        }

        public IEFPPaymentAndFilingTransaction PaymentAndFilingTransaction {
            get { return this.paymentAndFilingTransactionField; }
            set { this.paymentAndFilingTransactionField = value; }
        }

        public IEFPW2WarehousingTransaction W2WarehousingTransaction {
            get { return this.w2WarehousingTransactionField; }
            set { this.w2WarehousingTransactionField = value; }
        }
    }

    /// <summary>
    /// A synchronize request exposes this same interface, so one credentials object can serve both
    /// a submit and a synchronize.
    /// </summary>
    public interface IEFPServiceCredentials
    {
        string ServiceKey { get; set; }
        string SubscriptionKey { get; set; }
        string SenderId { get; set; }
        string LegalName { get; set; }
        string SenderEmail { get; set; }
        string Version { get; set; }
    }

    /// <summary>
    /// Who sends a request to the e-filing service.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPServiceCredentials : IEFPServiceCredentials
    {
        /// <summary>
        /// Six plain strings that the constructor leaves null, so any value not set stays null.
        /// </summary>
        private string serviceKeyField;
        private string subscriptionKeyField;
        private string senderIdField;
        private string legalNameField;
        private string senderEmailField;
        private string versionField;

        /// <summary>
        /// ServiceKey and SubscriptionKey are independent strings; nothing here checks them against
        /// each other or against any format.
        /// </summary>
        public string ServiceKey {
            get { return this.serviceKeyField; }
            set { this.serviceKeyField = value; }
        }

        public string SubscriptionKey {
            get { return this.subscriptionKeyField; }
            set { this.subscriptionKeyField = value; }
        }

        public string SenderId {
            get { return this.senderIdField; }
            set { this.senderIdField = value; }
        }

        public string LegalName {
            get { return this.legalNameField; }
            set { this.legalNameField = value; }
        }

        public string SenderEmail {
            get { return this.senderEmailField; }
            set { this.senderEmailField = value; }
        }

        public string Version {
            get { return this.versionField; }
            set { this.versionField = value; }
        }
    }

    /// <summary>
    /// Beside the log-in values it carries who signs: the signature, the signer's number, name
    /// parts, title, contact details and signing date.
    /// </summary>
    public interface IEFPAgencyCredentials
    {
        string UserID { get; set; }
        string PIN { get; set; }
        string Password { get; set; }
        string Signature { get; set; }
        string SignatureSSN { get; set; }
        string Title { get; set; }
        string PhoneNumber { get; set; }
        string EmailAddress { get; set; }
        string Name { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        DateTime DateSigned { get; set; }
    }

    /// <summary>
    /// The taxpayer's log-in at the agency, and who signs for it.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPAgencyCredentials : IEFPAgencyCredentials
    {
        /// <summary>
        /// All twelve fields start at their defaults: null for the eleven strings and
        /// DateTime.MinValue for the signing date.
        /// </summary>
        private string userIdField;
        private string pinField;
        private string passwordField;
        private string signatureField;
        /// <summary>
        /// Kept as the string given; no format of the number is checked.
        /// </summary>
        private string signatureSsnField;
        private string titleField;
        private string phoneNumberField;
        private string emailAddressField;
        /// <summary>
        /// Name sits beside FirstName and LastName; the three are stored separately and are never
        /// combined or compared here.
        /// </summary>
        private string nameField;
        private string firstNameField;
        private string lastNameField;
        private DateTime dateSignedField;

        public string UserID {
            get { return this.userIdField; }
            set { this.userIdField = value; }
        }

        public string PIN {
            get { return this.pinField; }
            set { this.pinField = value; }
        }

        public string Password {
            get { return this.passwordField; }
            set { this.passwordField = value; }
        }

        public string Signature {
            get { return this.signatureField; }
            set { this.signatureField = value; }
        }

        public string SignatureSSN {
            get { return this.signatureSsnField; }
            set { this.signatureSsnField = value; }
        }

        public string Title {
            get { return this.titleField; }
            set { this.titleField = value; }
        }

        public string PhoneNumber {
            get { return this.phoneNumberField; }
            set { this.phoneNumberField = value; }
        }

        public string EmailAddress {
            get { return this.emailAddressField; }
            set { this.emailAddressField = value; }
        }

        public string Name {
            get { return this.nameField; }
            set { this.nameField = value; }
        }

        public string FirstName {
            get { return this.firstNameField; }
            set { this.firstNameField = value; }
        }

        public string LastName {
            get { return this.lastNameField; }
            set { this.lastNameField = value; }
        }

        /// <summary>
        /// Unset, this reads DateTime.MinValue rather than null, since DateTime is a value type.
        /// </summary>
        public DateTime DateSigned {
            get { return this.dateSignedField; }
            set { this.dateSignedField = value; }
        }
    }

    /// <summary>
    /// The payment, filing, enrollment, combined payment-and-filing and W-2 warehousing
    /// transactions all expose one of these through their TransactionHeader property.
    /// </summary>
    public interface IEFPTransactionHeader
    {
        IEFPAgencyCredentials AgencyCredentials { get; set; }
        bool RequestsEmailNotification { get; set; }
    }

    /// <summary>
    /// What every transaction carries beside its payload.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPTransactionHeader : IEFPTransactionHeader
    {
        /// <summary>
        /// Holds the reference given to the setter, so assigning another header's credentials
        /// shares that one object between both headers.
        /// </summary>
        private IEFPAgencyCredentials agencyCredentialsField;
        private bool requestsEmailNotificationField;

        public EFPTransactionHeader()
        {
            // Creating the agency credentials here lets header.AgencyCredentials.UserID be set
            // straight away, as the example does; the notification flag stays false unless a
            // caller sets it.
            this.agencyCredentialsField = new EFPAgencyCredentials();
        }

        public IEFPAgencyCredentials AgencyCredentials {
            get { return this.agencyCredentialsField; }
            set { this.agencyCredentialsField = value; }
        }

        public bool RequestsEmailNotification {
            get { return this.requestsEmailNotificationField; }
            set { this.requestsEmailNotificationField = value; }
        }
    }
}
