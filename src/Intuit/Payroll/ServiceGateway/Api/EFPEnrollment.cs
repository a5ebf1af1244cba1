/*
 * Holds the data of an agency enrollment. EFPEnrollment keeps an agency code, a group id, a
 * transaction id and a payload as strings, and EFPEnrollmentTransaction pairs one enrollment with
 * a transaction header. With ClassInterfaceType.None no class interface is generated, so COM
 * clients reach each class only through the interface declared beside it.
 */
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public interface IEFPEnrollment
    {
        string Payload { get; set; }
        string AgencyCode { get; set; }
        string EnrollmentGroupId { get; set; }
        string TransactionId { get; set; }
    }

    /// <summary>
    /// An enrollment with an agency; its payload is XML.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPEnrollment : IEFPEnrollment
    {
        /// <summary>
        /// Setters store values as given, null included; nothing here checks that the payload is
        /// well-formed XML.
        /// </summary>
        private string payloadField;
        private string agencyCodeField;
        private string enrollmentGroupIdField;
        private string transactionIdField;

        public string Payload {
            get { return this.payloadField; }
            set { this.payloadField = value; }
        }

        public string AgencyCode {
            get { return this.agencyCodeField; }
            set { this.agencyCodeField = value; }
        }

        public string EnrollmentGroupId {
            get { return this.enrollmentGroupIdField; }
            set { this.enrollmentGroupIdField = value; }
        }

        public string TransactionId {
            get { return this.transactionIdField; }
            set { this.transactionIdField = value; }
        }
    }

    public interface IEFPEnrollmentTransaction
    {
        IEFPTransactionHeader TransactionHeader { get; set; }
        IEFPEnrollment Enrollment { get; set; }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPEnrollmentTransaction : IEFPEnrollmentTransaction
    {
        private IEFPTransactionHeader transactionHeaderField;
        private IEFPEnrollment enrollmentField;

        /// <summary>
        /// Creating the header here, whose own constructor creates AgencyCredentials, lets a caller
        /// write TransactionHeader.AgencyCredentials.UserID on a new instance. Enrollment stays
        /// null until it is assigned.
        /// </summary>
        public EFPEnrollmentTransaction()
        {
            this.transactionHeaderField = new EFPTransactionHeader();
        }

        public IEFPTransactionHeader TransactionHeader {
            get { return this.transactionHeaderField; }
            set { this.transactionHeaderField = value; }
        }

        public IEFPEnrollment Enrollment {
            get { return this.enrollmentField; }
            set { this.enrollmentField = value; }
        }
    }
}
