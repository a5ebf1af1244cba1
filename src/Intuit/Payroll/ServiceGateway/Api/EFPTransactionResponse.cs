/*
 * Models what the service returns about one transaction: ids, times, status text, scope and type,
 * plus an acknowledgement list and an error list. Both lists hold plain objects, which the example
 * casts to IEFPTransactionError when it reads errors. The lists are created in the constructor and
 * have no setters, so callers fill or read them through Add and Item rather than replacing them.
 */
using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public interface IEFPTransactionResponse
    {
        Int64 FilingId { get; set; }
        Int64 TokenId { get; set; }
        DateTime Timestamp { get; set; }
        DateTime SubmissionDate { get; set; }
        string TransactionId { get; set; }
        string Message { get; set; }
        string StatusCode { get; set; }
        MessageScope Scope { get; set; }
        TransactionType TransactionType { get; set; }
        /// <summary>
        /// Get-only: the list objects cannot be swapped, only their contents changed.
        /// </summary>
        IEFPList Acks { get; }
        IEFPList Errors { get; }
    }

    /// <summary>
    /// The service's answer about one transaction: its status, acknowledgements and errors.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPTransactionResponse : IEFPTransactionResponse
    {
        /// <summary>
        /// Unset Int64 ids read 0, and unset DateTime fields read DateTime.MinValue.
        /// </summary>
        private Int64 filingIdField;
        private Int64 tokenIdField;
        private DateTime timestampField;
        private DateTime submissionDateField;
        private string transactionIdField;
        private string messageField;
        private string statusCodeField;
        /// <summary>
        /// Enum fields start at their zero value, which is the first declared member: CLIENT_APP
        /// for Scope and Payment for TransactionType. An unset response therefore looks like a
        /// payment.
        /// </summary>
        private MessageScope scopeField;
        private TransactionType transactionTypeField;
        private IEFPList acksField;
        private IEFPList errorsField;

        /// <summary>
        /// Both lists exist from the start, so code such as Errors.Count in the example works on a
        /// response that carries no errors.
        /// </summary>
        public EFPTransactionResponse()
        {
            this.acksField = new EFPList();
            this.errorsField = new EFPList();
        }

        public Int64 FilingId {
            get { return this.filingIdField; }
            set { this.filingIdField = value; }
        }

        /// <summary>
        /// TokenId shares its Int64 type with LastToken on a synchronize request, so a received
        /// token can be passed back without conversion.
        /// </summary>
        public Int64 TokenId {
            get { return this.tokenIdField; }
            set { this.tokenIdField = value; }
        }

        public DateTime Timestamp {
            get { return this.timestampField; }
            set { this.timestampField = value; }
        }

        public DateTime SubmissionDate {
            get { return this.submissionDateField; }
            set { this.submissionDateField = value; }
        }

        public string TransactionId {
            get { return this.transactionIdField; }
            set { this.transactionIdField = value; }
        }

        public string Message {
            get { return this.messageField; }
            set { this.messageField = value; }
        }

        /// <summary>
        /// The status is free text, not an enum, so callers compare codes as strings.
        /// </summary>
        public string StatusCode {
            get { return this.statusCodeField; }
            set { this.statusCodeField = value; }
        }

        public MessageScope Scope {
            get { return this.scopeField; }
            set { this.scopeField = value; }
        }

        public TransactionType TransactionType {
            get { return this.transactionTypeField; }
            set { this.transactionTypeField = value; }
        }

        public IEFPList Acks {
            get { return this.acksField; }
        }

        public IEFPList Errors {
            get { return this.errorsField; }
        }
    }

    public interface IEFPTransactionAck
    {
        /// <summary>
        /// RawAck is stored beside the time stamp and confirmation number, which are kept
        /// separately and are not derived from it here.
        /// </summary>
        string RawAck { get; set; }
        DateTime AckTimeStamp { get; set; }
        string ConfirmationNumber { get; set; }
    }

    /// <summary>
    /// An agency's acknowledgement of a transaction.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPTransactionAck : IEFPTransactionAck
    {
        private string rawAckField;
        private DateTime ackTimeStampField;
        private string confirmationNumberField;

        public string RawAck {
            get { return this.rawAckField; }
            set { this.rawAckField = value; }
        }

        public DateTime AckTimeStamp {
            get { return this.ackTimeStampField; }
            set { this.ackTimeStampField = value; }
        }

        public string ConfirmationNumber {
            get { return this.confirmationNumberField; }
            set { this.confirmationNumberField = value; }
        }
    }

    public interface IEFPTransactionError
    {
        string AgencyErrorCode { get; set; }
        string ProblemDescription { get; set; }
        string SolutionDescription { get; set; }
    }

    /// <summary>
    /// An error that the agency or the service reports about a transaction.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPTransactionError : IEFPTransactionError
    {
        /// <summary>
        /// Three plain strings, all null until set; the example prints only the code and the
        /// problem description.
        /// </summary>
        private string agencyErrorCodeField;
        private string problemDescriptionField;
        private string solutionDescriptionField;

        public string AgencyErrorCode {
            get { return this.agencyErrorCodeField; }
            set { this.agencyErrorCodeField = value; }
        }

        public string ProblemDescription {
            get { return this.problemDescriptionField; }
            set { this.problemDescriptionField = value; }
        }

        public string SolutionDescription {
            get { return this.solutionDescriptionField; }
            set { this.solutionDescriptionField = value; }
        }
    }
}
