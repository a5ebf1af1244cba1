/*
 * Declares the XML shape of one tax payment: an EFPPayment root with a version attribute and one
 * wrapper that holds the amounts, the debit instrument, the signer, the taxpayer and the tax
 * breakdown. XmlSerializer writes each public field as a child element of the same name unless an
 * attribute on it says otherwise. Each decimal amount has an XmlIgnore'd ...Specified flag beside
 * it, so a filler must set both. Dates are plain strings here, so their format is whatever the
 * filler writes.
 */
using System.Xml.Serialization;

namespace Intuit.Payroll.ServiceGateway.Messaging
{
    /// <summary>
    /// The XML payment payload that PaymentTypeMapper fills and PayloadBuilder serializes.
    /// </summary>
    [XmlRoot(Namespace = "", IsNullable = false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class EFPPayment
    {
        /// <summary>The key of the payload's version in the resource table.</summary>
        public const string VERSION = "EFPXMLVersion";

        /// <summary>
        /// Written as an attribute of the root element, not as a child; when the field is null,
        /// XmlSerializer leaves the attribute out.
        /// </summary>
        [XmlAttribute]
        public string EFPXMLVersion;

        /// <summary>
        /// A null wrapper writes no element at all, so the root would carry only its version
        /// attribute.
        /// </summary>
        public EFPPaymentEFPPaymentWrapper EFPPaymentWrapper;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class EFPPaymentEFPPaymentWrapper
    {
        public string JurisdictionId;
        public string OriginationDate;
        public PaymentAmountType PaymentAmount;
        public PaymentInstrumentType PaymentInstrument;
        public string PaymentTemplateId;
        public string PayrollDate;
        public string RequestedSettlementDate;
        public string DueDate;
        public ReturnSignerType ReturnSigner;
        public TaxPayerType Taxpayer;
        public TaxPaymentType TaxPayment;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class PaymentAmountType
    {
        /// <summary>
        /// XmlSerializer writes DebitAmount only when DebitAmountSpecified is true. With the flag
        /// false, nothing is sent, not even the decimal default 0; the same pairing holds for
        /// PaymentAmountTotal below.
        /// </summary>
        public decimal DebitAmount;
        [XmlIgnore]
        public bool DebitAmountSpecified;
        public decimal PaymentAmountTotal;
        [XmlIgnore]
        public bool PaymentAmountTotalSpecified;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class PaymentInstrumentType
    {
        public EnrollmentIdentifierType EnrollmentIdentifier;
        /// <summary>
        /// Item is written under the element name DebitAccount and can only be a DebitAccountType;
        /// XmlSerializer refuses any other object type it finds there.
        /// </summary>
        [XmlElement("DebitAccount", typeof(DebitAccountType))]
        public object Item;
        /// <summary>
        /// PaymentMethod is a value-type enum with no Specified flag, so it is always written; ACH
        /// is its only member and its default.
        /// </summary>
        public PaymentMethodType PaymentMethod;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class EnrollmentIdentifierType
    {
        public string Password;
        public string PersonalIdentificationNumber;
        public string TaxpayerIdentifier;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class DebitAccountType
    {
        public string AccountHolderName;
        /// <summary>
        /// Enums are written as their member names, for example BusinessAccount or Checking, and an
        /// unset field gives the first member.
        /// </summary>
        public BankAccountHolderType AccountHolderType;
        public BankAccountType AccountType;
        public string BankAccountNumber;
        public string BankName;
        public string RoutingTransitNumber;
    }

    public enum BankAccountHolderType
    {
        BusinessAccount,
        PersonalAccount
    }

    public enum BankAccountType
    {
        Checking,
        Savings
    }

    public enum PaymentMethodType
    {
        ACH
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class ReturnSignerType
    {
        public string DateSigned;
        public string EmailAddress;
        public string Name;
        public string Phone;
        public string Signature;
        public string Title;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class TaxPayerType
    {
        public BusinessAddressType BusinessInfo;
        public IndividualNameType ContactInfo;
        public StateEINType StateEIN;
        public TINType TIN;
        public string TaxPayerName;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class BusinessAddressType
    {
        /// <summary>
        /// XmlElement on an array flattens it into repeated siblings with no enclosing element, so
        /// two address lines give two AddressLine elements; BusinessName below works the same way.
        /// </summary>
        [XmlElement("AddressLine")]
        public string[] AddressLine;
        [XmlElement("BusinessName")]
        public string[] BusinessName;
        public string City;
        public string EmailAddress;
        public string PhoneNumber;
        public string StateOrProvince;
        public string ZipCode;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class IndividualNameType
    {
        public string City;
        public string EmailAddress;
        public string FullName;
        public string FirstName;
        public string LastName;
        public string PhoneNumber;
        public string StateOrProvince;
        public string StreetAddress;
        public string Title;
        public string ZipCode;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class StateEINType
    {
        /// <summary>
        /// The enum goes in an attribute and the value goes in the element's text, so the pair
        /// writes as &lt;StateEIN TypeStateEIN="UIAccountNo"&gt;value&lt;/StateEIN&gt;.
        /// </summary>
        [XmlAttribute]
        public StateEINTypeTypeStateEIN TypeStateEIN;
        [XmlText]
        public string StateEINValue;
    }

    public enum StateEINTypeTypeStateEIN
    {
        WithholdingAccountNo,
        UIAccountNo,
        StateControlNo,
        EFileAccountNo,
        EFTAccountNo,
        StateAccountID,
        StateRegistrationNo,
        CentralRegistrationNumber
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class TINType
    {
        /// <summary>
        /// XmlText makes this string the TIN element's own text, with no nested element.
        /// </summary>
        [XmlText]
        public string TINTypeValue;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class TaxPaymentType
    {
        public decimal TaxLiabilityAmount;
        [XmlIgnore]
        public bool TaxLiabilityAmountSpecified;
        /// <summary>
        /// Flattened like the address lines: each entry becomes its own SubCategoryAmounts element
        /// directly under TaxPayment.
        /// </summary>
        [XmlElement("SubCategoryAmounts")]
        public TaxPaymentTypeSubCategoryAmounts[] SubCategoryAmounts;
        public string ReasonCode;
        public string TaxPeriodBeginDate;
        public string TaxPeriodEndDate;
        public string Frequency;
        /// <summary>
        /// TotalCredits and TaxLiabilityAmount are written only when their Specified flags are
        /// true.
        /// </summary>
        public decimal TotalCredits;
        [XmlIgnore]
        public bool TotalCreditsSpecified;
    }

    [System.Runtime.InteropServices.ComVisible(false)]
    public class TaxPaymentTypeSubCategoryAmounts
    {
        /// <summary>
        /// Within each subcategory, SubCategoryAmount and TaxableWages each have their own flag.
        /// One can therefore be sent without the other.
        /// </summary>
        public decimal SubCategoryAmount;
        [XmlIgnore]
        public bool SubCategoryAmountSpecified;
        public string SubCategoryAmountType;
        public decimal TaxableWages;
        [XmlIgnore]
        public bool TaxableWagesSpecified;
    }
}
