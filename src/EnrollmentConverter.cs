/*
 * Turns an enrollment transaction whose group id matches EnrollmentTypes.NEW into a service-bound
 * EnrollmentType filing. TryGetEnrollmentType drives the flow. TransformPayload runs the payload
 * through the stylesheet named by ENROLLMENT_NEW_TRANSFORM. InjectSignature then parses that XML
 * and adds the group id, the stylesheet resource name and the agency credential values around the
 * single liabilitySummary element. Finally, CreateEnrollmentFiling wraps the resulting string as
 * UTF-8 bytes alongside agency, formset and tracking fields. Any other group id yields false and a
 * null result.
 */
using System;
using System.Text;
using System.Xml;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

/// <summary>
/// Provides base transformation of an IEFPTransaction into an EnrollmentDetails message.
/// </summary>
internal class EnrollmentConverter : XsltTransformBase, IEnrollmentTypeResolver
{
    /// <summary>
    /// Only the NEW group is handled here. For it, the whole transform-and-wrap chain runs, and any
    /// exception from the stylesheet or from XML parsing propagates instead of producing false.
    /// </summary>
    public bool TryGetEnrollmentType(IEFPEnrollmentTransaction enrollmentTransaction, out Intuit.Services.EFE.EnrollmentType enrollmentType)
    {
        if (EnrollmentTypes.NEW.Equals(enrollmentTransaction.Enrollment.EnrollmentGroupId))
        {
            string xmlEnrollmentDetails = TransformPayload(enrollmentTransaction);

            // create Service bound object
            enrollmentType = CreateEnrollmentFiling(enrollmentTransaction, xmlEnrollmentDetails);
            return true;
        }

        enrollmentType = null;
        return false;
    }

    /// <summary>
    /// The stylesheet resource name is resolved here only to become element text later, while
    /// ApplyXslt resolves the same key itself to load the stylesheet. The returned XML has its line
    /// feeds removed.
    /// </summary>
    protected string TransformPayload(IEFPEnrollmentTransaction enrollmentTransaction)
    {
        // Get the Xslt Stylesheet to be used
        string resource_name = ResourceHelper.GetString(ResourceConstants.ENROLLMENT_NEW_TRANSFORM);

        // Retrieve the body of the info without the xml signature (if needed) from the EFP transaction
        string bodyString = base.ApplyXslt(enrollmentTransaction.Enrollment.Payload, ResourceConstants.ENROLLMENT_NEW_TRANSFORM);

        // Add Credentials Technical Contact Person, Primary Responsible person and Confirmation dates if any  to the xml body
        String xmlEnrollmentDetails = InjectSignature(bodyString, enrollmentTransaction.Enrollment.EnrollmentGroupId, resource_name, enrollmentTransaction.TransactionHeader.AgencyCredentials);
        return xmlEnrollmentDetails;
    }

    /// <summary>
    /// Values are copied straight from the transaction. Item receives the XML encoded as UTF-8 with
    /// no byte-order mark, so the bytes begin directly with the XML text.
    /// </summary>
    protected Intuit.Services.EFE.EnrollmentType CreateEnrollmentFiling(IEFPEnrollmentTransaction enrollmentTransaction, string xmlEnrollmentDetails)
    {
        Intuit.Services.EFE.EnrollmentType enrollmentType = new Intuit.Services.EFE.EnrollmentType();

        enrollmentType.agency = new Intuit.Services.EFE.AgencyType();
        enrollmentType.agency.name = enrollmentTransaction.Enrollment.AgencyCode;
        enrollmentType.formset = CreateFormset();

        enrollmentType.formType = enrollmentTransaction.Enrollment.EnrollmentGroupId;
        // Sets the Client Filing Id so that the ID/status for the enrollment transaction can be tracked
        enrollmentType.clientFilingId = enrollmentTransaction.Enrollment.TransactionId;
        enrollmentType.requestsEmailNotification = enrollmentTransaction.TransactionHeader.RequestsEmailNotification;
        byte[] encodedBytes = ToUtf8Bytes(xmlEnrollmentDetails);
        enrollmentType.Item = encodedBytes;

        return enrollmentType;
    }

    /// <summary>
    /// Only version is read from resources (SCHEMA_VERSION); the other two identifiers are left
    /// empty.
    /// </summary>
    private static Intuit.Services.EFE.FormsetType CreateFormset()
    {
        Intuit.Services.EFE.FormsetType formset;        
        formset = new Intuit.Services.EFE.FormsetType();
        formset.formsetId = "";
        formset.version = ResourceHelper.GetString(ResourceConstants.SCHEMA_VERSION);
        formset.engineVersion = "";
        return formset;
    }

    /// <summary>
    /// Inserts Signature, SSN/Taxpayer,Date Signed and other Credential information to the input xmlEnrollmentDetails
    /// </summary>
    /// <param name="xmlEnrollmentDetails">The xmlEnrollmentDetails string which is input</param>
    /// <returns>xmlEnrollmentDetails with Credential Information appended</returns>
    protected string InjectSignature(String xmlEnrollmentDetails, string enrollmentGroup, string stylesheetfilepath, IEFPAgencyCredentials agencyCreds)
    {
        System.Xml.XmlNode parent;
        System.Xml.XmlElement tax_pay_ssn;
        System.Xml.XmlElement signature;
        System.Xml.XmlElement emailAdd;
        System.Xml.XmlElement preparer_title;
        System.Xml.XmlElement preparer_phone;
        System.Xml.XmlElement preparer_date;
        string datestr;

        System.Xml.XmlDocument inputXML = new System.Xml.XmlDocument();
        inputXML.LoadXml(xmlEnrollmentDetails);
        // GetElementsByTagName searches the whole tree, so a liabilitySummary nested at any depth
        // counts toward the check below; zero matches or several matches throw an XmlException.
        System.Xml.XmlNodeList nodelist = inputXML.GetElementsByTagName("liabilitySummary");

        if (nodelist.Count != 1)
        {
            // Throw Validation Exception as the condition should never occur
            throw new System.Xml.XmlException("The XML should only contain one element with name liabilitySummary");
        }

        parent = nodelist[0];

        // Insert the Signature Entry Ids information - standard
        System.Xml.XmlElement signature_entry_input1 = inputXML.CreateElement("stateSee2010635TaxpayerAuthorizationENT");
        signature_entry_input1.InnerText = stylesheetfilepath;

        // insert into xml string
        inputXML.DocumentElement.InsertBefore(signature_entry_input1, parent);

        System.Xml.XmlElement signature_entry_input2 = inputXML.CreateElement("strucLiabilityEntityCd");
        signature_entry_input2.InnerText = enrollmentGroup;
        // This element goes ahead of the existing first child. If liabilitySummary was empty,
        // FirstChild is null and the element is simply appended. Either way parent now has a
        // child, so each later InsertAfter on LastChild appends at the end.
        parent.InsertBefore(signature_entry_input2, parent.FirstChild);

        // This and the next five elements are appended in this fixed order and are created even
        // when the matching credential value is empty, leaving an empty element. For example, with
        // Signature null, userCreateUserId is written with no text.
        signature = inputXML.CreateElement("userCreateUserId");
        parent.InsertAfter(signature, parent.LastChild);

        if (!string.IsNullOrEmpty(agencyCreds.Signature))
        {
            signature.InnerText = agencyCreds.Signature;
        }

        tax_pay_ssn = inputXML.CreateElement("userCapturedDt");
        parent.InsertAfter(tax_pay_ssn, parent.LastChild);

        if (!string.IsNullOrEmpty(agencyCreds.SignatureSSN))
        {
            tax_pay_ssn.InnerText = agencyCreds.SignatureSSN;
        }

        preparer_title = inputXML.CreateElement("taxReturnTypeNotInEffectCd");
        parent.InsertAfter(preparer_title, parent.LastChild);
        if (!string.IsNullOrEmpty(agencyCreds.Title))
        {
            preparer_title.InnerText = agencyCreds.Title;
        }

        preparer_phone = inputXML.CreateElement("streams0005ConfRptCd");
        parent.InsertAfter(preparer_phone, parent.LastChild);
        if (!string.IsNullOrEmpty(agencyCreds.PhoneNumber))
        {
            preparer_phone.InnerText = agencyCreds.PhoneNumber;
        }

        preparer_date = inputXML.CreateElement("taxReturnTypeUnderLawRptCd");
        parent.InsertAfter(preparer_date, parent.LastChild);
        // DateSigned is written per DateFormat: a four-digit year, month and day separated by
        // hyphens.
        datestr = agencyCreds.DateSigned.ToString(XsltTransformBase.DateFormat);
        if (!string.IsNullOrEmpty(datestr))
        {
            preparer_date.InnerText = datestr;
        }

        emailAdd = inputXML.CreateElement("requestEmailCd");
        parent.InsertAfter(emailAdd, parent.LastChild);

        if (!string.IsNullOrEmpty(agencyCreds.EmailAddress))
        {
            emailAdd.InnerText = agencyCreds.EmailAddress;
        }

        // Line feeds are stripped from the serialized document, but carriage returns are kept. The
        // UTF-8 round trip leaves the text unchanged except that any lone surrogate becomes
        // U+FFFD.
        string newXML = RoundTripUtf8(inputXML.InnerXml.Replace("\n", ""));
        return newXML;
    }
}
