/*
 * Declares the six operations of the e-filing service and a SOAP client that calls them over HTTP
 * through SoapHttpClientProtocol. Each method passes its arguments, in declaration order, to
 * Invoke under the operation name, then casts items of the object array that comes back. Each
 * operation is document-literal with wrapped parameters, so the request body element is named
 * after the operation. submit and sync also carry the TraceExtension and PeriodTypeExtension
 * attributes.
 */
using System;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using Intuit.Payroll.ServiceGateway.Adapter;

namespace Intuit.Services.EFE
{
    /// <summary>
    /// The operations of the e-filing service.
    /// </summary>
    public interface IEfeFilerService
    {
        string[] listAgencies();
        string[] listFormTypes();
        void lookupFilingId(SenderInfoType senderInfo, string agencyID, out long filingID, out bool stateFound);
        StatusMessageType[] submit(SenderInfoType senderInfo, FilingType[] filings);
        EfeMessageType[] sync(SenderInfoType senderInfo, long beginToken);
        EfeMessageType[] syncByDate(SenderInfoType senderInfo, DateTime beginDate, DateTime endDate);
    }

    /// <summary>
    /// The SOAP client of the e-filing service.
    /// </summary>
    [WebServiceBinding(Name = "EfeFilerServiceSoap", Namespace = EfeFilerService.ServiceNamespace)]
    public class EfeFilerService : SoapHttpClientProtocol, IEfeFilerService
    {
        /// <summary>
        /// This is the binding's XML namespace and also the prefix of every SOAPAction below; for
        /// example, submit's action is urn:efe-filer/submit.
        /// </summary>
        public const string ServiceNamespace = "urn:efe-filer";

        [SoapDocumentMethod(ServiceNamespace + "/listAgencies", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] listAgencies()
        {
            // Invoke returns the response values in order, and index 0 is the returned array. A
            // SOAP fault reaches the caller as a SoapException thrown from Invoke, not as a value.
            return (string[])Invoke("listAgencies", new object[0])[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "/listFormTypes", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string[] listFormTypes()
        {
            return (string[])Invoke("listFormTypes", new object[0])[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "/lookupFilingId", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void lookupFilingId(SenderInfoType senderInfo, string agencyID, out long filingID, out bool stateFound)
        {
            // With no return value, the two out parameters take results[0] and results[1] in
            // declaration order, and each cast unboxes a value type.
            object[] results = Invoke("lookupFilingId", new object[] { senderInfo, agencyID });
            filingID = (long)results[0];
            stateFound = (bool)results[1];
        }

        [SoapDocumentMethod(ServiceNamespace + "/submit", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [TraceExtension]
        [PeriodTypeExtension]
        public StatusMessageType[] submit(SenderInfoType senderInfo, FilingType[] filings)
        {
            // The filings are sent as one request, and the returned status array comes back as the
            // first response value.
            return (StatusMessageType[])Invoke("submit", new object[] { senderInfo, filings })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "/sync", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [TraceExtension]
        [PeriodTypeExtension]
        public EfeMessageType[] sync(SenderInfoType senderInfo, long beginToken)
        {
            // beginToken is sent as a long, the position from which the service's messages are
            // requested.
            return (EfeMessageType[])Invoke("sync", new object[] { senderInfo, beginToken })[0];
        }

        [SoapDocumentMethod(ServiceNamespace + "/syncByDate", Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public EfeMessageType[] syncByDate(SenderInfoType senderInfo, DateTime beginDate, DateTime endDate)
        {
            // The date range is sent as two DateTime values, begin first, in the order Invoke
            // receives them.
            return (EfeMessageType[])Invoke("syncByDate", new object[] { senderInfo, beginDate, endDate })[0];
        }
    }
}
