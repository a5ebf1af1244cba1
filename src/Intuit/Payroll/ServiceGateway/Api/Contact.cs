/*
 * Three COM-visible data holders for contact details, a status lookup, and bank account details.
 * Each exposes field-backed properties with no validation or formatting. Unset strings stay null
 * and numbers stay zero, except IsChecking, which starts as true. Each class carries a fixed GUID
 * and ClassInterfaceType.None, so COM clients reach it only through its matching interface.
 */
using System;
using System.Runtime.InteropServices;



namespace Intuit.Payroll.ServiceGateway.Api
{
    [GuidAttribute("6CC41C4F-1808-3E05-8CC0-61C3DEA98AB5")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPContactInformation : IEFPContactInformation
    {

        private string nameField;
        private string addressField;
        private string cityField;
        private string stateField;
        private string postalCodeField;
        private string phoneField;
        private string emailField;
        /// <summary>
        /// Each contact string is stored as given; empty or null values pass through unchanged.
        /// </summary>
        private string titleField;
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public string Address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }

        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }

        public string State {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }

        public string PostalCode {
            get {
                return this.postalCodeField;
            }
            set {
                this.postalCodeField = value;
            }
        }

        public string Phone {
            get {
                return this.phoneField;
            }
            set {
                this.phoneField = value;
            }
        }

        /// <summary>
        /// The property name differs from its backing field emailField, but it reads and writes
        /// that same field.
        /// </summary>
        public string EmailAddress {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }

        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
    }

    /// <summary>
    /// Carries the two keys for a status lookup; nothing here requires that either one be set.
    /// </summary>
    [GuidAttribute("64296FEB-F44C-3A4E-8372-3C75F6BA80E3")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPStatusRequest : IEFPStatusRequest
    {

        private string transactionIdField;
        /// <summary>
        /// Defaults to zero until assigned, so an unset id cannot be told apart from a literal
        /// zero.
        /// </summary>
        private Int64 filingIdField;
        public string TransactionId {
            get {
                return this.transactionIdField;
            }
            set {
                this.transactionIdField = value;
            }
        }


        public Int64 FilingId {
            get {
                return this.filingIdField;
            }
            set {
                this.filingIdField = value;
            }
        }
    }

    [GuidAttribute("715DD3A3-4520-3EB0-A25A-24DAFB6A6368")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPBankAccount : IEFPBankAccount
    {

        /// <summary>
        /// Held as a string, so leading zeros and non-digit characters are kept exactly as
        /// supplied.
        /// </summary>
        private string accountNumberField;
        private string routingTransitNumberField;
        private string accountHolderNameField;
        /// <summary>
        /// Defaults to false, so an account counts as personal unless a caller sets
        /// IsBusinessAccount.
        /// </summary>
        private bool isBusinessField;
        private string bankNameField;
        /// <summary>
        /// Initialised to true, so a new account is treated as checking unless a caller clears it.
        /// </summary>
        private bool isCheckingField = true;


        public bool IsChecking {
            get {
                return this.isCheckingField;
            }
            set {
                this.isCheckingField = value;
            }
        }

        public string AccountNumber {
            get {
                return this.accountNumberField;
            }
            set {
                this.accountNumberField = value;
            }
        }

        public string RoutingTransitNumber {
            get {
                return this.routingTransitNumberField;
            }
            set {
                this.routingTransitNumberField = value;
            }
        }

        public string AccountHolderName {
            get {
                return this.accountHolderNameField;
            }
            set {
                this.accountHolderNameField = value;
            }
        }

        /// <summary>
        /// Backed by isBusinessField even though the property name differs.
        /// </summary>
        public bool IsBusinessAccount {
            get {
                return this.isBusinessField;
            }
            set {
                this.isBusinessField = value;
            }
        }

        public string BankName {
            get {
                return this.bankNameField;
            }
            set {
                this.bankNameField = value;
            }
        }
    }
}
