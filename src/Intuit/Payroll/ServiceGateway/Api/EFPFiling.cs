/*
 * Carries one tax form for filing: the form body as raw bytes, plus the filing period, agency,
 * form-set and template identifiers, frequency and transaction id. Every member is a plain stored
 * field with no checks. Because of ClassInterfaceType.None, IEFPFiling is the only way a COM
 * client reaches the class.
 */
using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public interface IEFPFiling
    {
        byte[] Form { get; set; }
        DateTime FilingPeriodStart { get; set; }
        DateTime FilingPeriodEnd { get; set; }
        string AgencyCode { get; set; }
        string EngineVersion { get; set; }
        string FormSetId { get; set; }
        string FormSetVersion { get; set; }
        string FormTemplateId { get; set; }
        string FrequencyId { get; set; }
        string TransactionId { get; set; }
    }

    /// <summary>
    /// A tax form to file with an agency.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPFiling : IEFPFiling
    {
        /// <summary>
        /// The setter keeps the caller's array itself, not a copy, so changing its bytes afterwards
        /// changes the stored form too.
        /// </summary>
        private byte[] formField;
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue; nothing checks that the start comes before
        /// the end.
        /// </summary>
        private DateTime filingPeriodStartField;
        private DateTime filingPeriodEndField;
        private string agencyCodeField;
        private string engineVersionField;
        private string formSetIdField;
        private string formSetVersionField;
        private string formTemplateIdField;
        private string frequencyIdField;
        private string transactionIdField;

        public byte[] Form {
            get { return this.formField; }
            set { this.formField = value; }
        }

        public DateTime FilingPeriodStart {
            get { return this.filingPeriodStartField; }
            set { this.filingPeriodStartField = value; }
        }

        public DateTime FilingPeriodEnd {
            get { return this.filingPeriodEndField; }
            set { this.filingPeriodEndField = value; }
        }

        public string AgencyCode {
            get { return this.agencyCodeField; }
            set { this.agencyCodeField = value; }
        }

        public string EngineVersion {
            get { return this.engineVersionField; }
            set { this.engineVersionField = value; }
        }

        public string FormSetId {
            get { return this.formSetIdField; }
            set { this.formSetIdField = value; }
        }

        public string FormSetVersion {
            get { return this.formSetVersionField; }
            set { this.formSetVersionField = value; }
        }

        public string FormTemplateId {
            get { return this.formTemplateIdField; }
            set { this.formTemplateIdField = value; }
        }

        /// <summary>
        /// Any string is accepted; nothing here compares it with the FREQUENCY_CODE constants of
        /// CodeNames.
        /// </summary>
        public string FrequencyId {
            get { return this.frequencyIdField; }
            set { this.frequencyIdField = value; }
        }

        public string TransactionId {
            get { return this.transactionIdField; }
            set { this.transactionIdField = value; }
        }
    }
}
