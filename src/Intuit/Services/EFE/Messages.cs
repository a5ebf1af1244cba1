/*
 * Declares the XML message types that the e-filing client sends and receives. A submit carries a
 * SenderInfoType and FilingType wrappers; each wrapper holds a payment, a tax return or an
 * enrollment, and the element name tells which subclass it is. Replies come back as status or
 * customer-service messages, wrapped the same way. Shared fields sit on the abstract bases
 * BaseFilingType and BaseMsgType.
 */
using System;
using System.Xml.Serialization;

namespace Intuit.Services.EFE
{
    /// <summary>Who calls the e-filing service.</summary>
    public class SenderInfoType
    {
        public ClientApplicationType clientApp;
        public string filerId;
        public string senderId;
        public string senderEmail;
        public string version;
        public string gatewayVersion;
        public string legalName;
    }

    public enum ClientApplicationType
    {
        EFP
    }

    /// <summary>One filing of a submit: a payment, a tax return or an enrollment.</summary>
    public class FilingType
    {
        /// <summary>
        /// The element name picks the concrete type in both directions: a PaymentType is written as
        /// payment, and a payment element is read back as a PaymentType.
        /// </summary>
        [XmlElement("payment", typeof(PaymentType))]
        [XmlElement("taxReturn", typeof(TaxReturnType))]
        [XmlElement("enrollment", typeof(EnrollmentType))]
        public BaseFilingType Item;
    }

    public abstract class BaseFilingType
    {
        public string clientFilingId;
        public AgencyType agency;
        public string formType;
        public FormsetType formset;
        public bool requestsEmailNotification;
        /// <summary>
        /// The payload bytes travel base64-encoded inside a payload element, so every three bytes
        /// become four characters.
        /// </summary>
        [XmlElement("payload", DataType = "base64Binary")]
        public byte[] Item;
    }

    public class TaxReturnType : BaseFilingType
    {
        [XmlElement("extAttr")]
        public ExtendedAttributeType[] extAttr;
        public PeriodType period;
    }

    public class PaymentType : BaseFilingType
    {
        public PeriodType period;
        /// <summary>
        /// settlementDate and paymentAmount are value types with no Specified flag, so they are
        /// always written; unset, they give DateTime.MinValue and 0.
        /// </summary>
        public DateTime settlementDate;
        public string accountNumber;
        public string routingNumber;
        public decimal paymentAmount;
    }

    /// <summary>
    /// EnrollmentType adds no fields. It differs from the base only by its element name,
    /// enrollment, and by its type, which callers can test.
    /// </summary>
    public class EnrollmentType : BaseFilingType
    {
    }

    public class AgencyType
    {
        public string name;
        public CredentialsType creds;
    }

    public class CredentialsType
    {
        public string credId;
        public string password;
        public string pin;
    }

    public class FormsetType
    {
        public string formsetId;
        public string version;
        public string engineVersion;
    }

    public class ExtendedAttributeType
    {
        public string name;
        public string value;
    }

    /// <summary>The tax period of a filing: a year and one of a month, a quarter, a week or a half-month.</summary>
    public class PeriodType
    {
        public int year;
        /// <summary>
        /// XmlSerializer does not write ItemElementName. It reads it to choose which of the five
        /// element names Item takes, and sets it when reading. For example, quarter with Item 2
        /// writes &lt;quarter&gt;2&lt;/quarter&gt;. Set both together: the enum's default, month,
        /// would otherwise label the value.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType ItemElementName;
        [XmlElement("month", typeof(int))]
        [XmlElement("quarter", typeof(int))]
        [XmlElement("week", typeof(int))]
        [XmlElement("firstSemiMonth", typeof(int))]
        [XmlElement("secondSemiMonth", typeof(int))]
        [XmlChoiceIdentifier("ItemElementName")]
        public int Item;
    }

    /// <summary>
    /// IncludeInSchema false keeps this enum out of any generated schema, because it only drives
    /// the choice in PeriodType.
    /// </summary>
    [XmlType(IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        month,
        quarter,
        week,
        firstSemiMonth,
        secondSemiMonth
    }

    /// <summary>A message that sync returns.</summary>
    public class EfeMessageType
    {
        /// <summary>
        /// Works like FilingType.Item: statusMessage reads as a StatusMessageType and
        /// customerServiceMessage as a CustomerServiceMessageType.
        /// </summary>
        [XmlElement("statusMessage", typeof(StatusMessageType))]
        [XmlElement("customerServiceMessage", typeof(CustomerServiceMessageType))]
        public BaseMsgType Item;
    }

    public abstract class BaseMsgType
    {
        public long tokenId;
        public long filingId;
        public string clientFilingId;
        public DateTime timestamp;
        public string message;
        public MessageScopeType scope;
    }

    public class StatusMessageType : BaseMsgType
    {
        [XmlElement("details")]
        public MsgDetailsType[] details;
        public FilingStateType filingState;
        public DateTime rxTimestamp;
        public SubmissionType submissionType;
        /// <summary>
        /// submissionType is written only when this flag is true. On reading, the flag is set only
        /// if the element was present, so false means no type was sent.
        /// </summary>
        [XmlIgnore]
        public bool submissionTypeSpecified;
    }

    public class CustomerServiceMessageType : BaseMsgType
    {
    }

    public class MsgDetailsType
    {
        /// <summary>
        /// Item reads as an AckDetailsType or an ErrorDetailsType, so callers must test its type
        /// before casting.
        /// </summary>
        [XmlElement("ack", typeof(AckDetailsType))]
        [XmlElement("error", typeof(ErrorDetailsType))]
        public object Item;
    }

    public class AckDetailsType
    {
        public DateTime ackTimestamp;
        [XmlElement(DataType = "base64Binary")]
        public byte[] rawAck;
        public string confirmationNumber;
    }

    public class ErrorDetailsType
    {
        public string errorCode;
        public string problemMsg;
        public string solutionMsg;
    }

    /// <summary>
    /// The states travel as their member names, such as EFE_ACK. A name that is not listed here
    /// makes deserialization fail.
    /// </summary>
    public enum FilingStateType
    {
        EFE_SUBMIT,
        AGENCY_SUBMIT,
        AGENCY_ACK,
        AGENCY_REJECT,
        EFE_REJECT,
        EFE_ACK
    }

    public enum SubmissionType
    {
        PAYMENT,
        ENROLL,
        FILING
    }

    public enum MessageScopeType
    {
        SYSTEM,
        TRANSACTION,
        FILING
    }
}
