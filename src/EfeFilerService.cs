/*
 * Answers the filer service interface with responses built in memory, and lets an event mediator
 * override several of them. listAgencies, listFormTypes, submit and sync check mediator delegates
 * and fall back to hard-coded values when a delegate is null. submit can also throw a requested
 * SoapException, and sends each payment amount through VerifyPaymentAmount, where certain cent
 * amounts raise SOAP or web exceptions. sync chooses between schedule messages driven by app
 * settings, messages built from comma-separated sender-info fields by version, mediator responses,
 * and a default pair. Three per-instance dictionaries, filled on first use, map payment amounts,
 * configured error codes and state codes.
 */
using System;

using Intuit.Services.EFE;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Xml;
using System.Web.Services.Protocols;

using System.Configuration;
using System.Globalization;

internal class EfeFilerService : IEfeFilerService
{
    /// <summary>
    /// All override hooks in this class are read from this mediator. Each delegate member is
    /// null-checked before it is invoked, so a hook left unset selects the built-in response.
    /// </summary>
    private EFPEventMediator mediator = EFPEventMediator.GetInstance();

    /// <summary>
    /// Resource keys for the problem text of error categories 2 to 11 from ConvertToInt. The number
    /// in each name matches the switch case that uses it in both error-message builders. There is
    /// no key for 1 because ConvertToInt never returns 1.
    /// </summary>
    private static readonly string PROBLEM_MSG_2 = "envsttd58";
    private static readonly string PROBLEM_MSG_3 = "envsttd61";
    private static readonly string PROBLEM_MSG_4 = "problem4";
    private static readonly string PROBLEM_MSG_5 = "problem5";
    private static readonly string PROBLEM_MSG_6 = "problem6";
    private static readonly string PROBLEM_MSG_7 = "problem7";
    private static readonly string PROBLEM_MSG_8 = "problem8";
    private static readonly string PROBLEM_MSG_9 = "problem9";
    private static readonly string PROBLEM_MSG_10 = "problem10";
    private static readonly string PROBLEM_MSG_11 = "problem11";

    /// <summary>
    /// Solution-text keys, resolved through ResourceHelper next to the problem key with the same
    /// number.
    /// </summary>
    private static readonly string SOLUTION_MSG_2 = "envsttd59";
    private static readonly string SOLUTION_MSG_3 = "envsttd56";
    private static readonly string SOLUTION_MSG_4 = "solution4";
    private static readonly string SOLUTION_MSG_5 = "solution5";
    private static readonly string SOLUTION_MSG_6 = "solution6";
    private static readonly string SOLUTION_MSG_7 = "solution7";
    private static readonly string SOLUTION_MSG_8 = "solution8";
    private static readonly string SOLUTION_MSG_9 = "solution9";
    private static readonly string SOLUTION_MSG_10 = "solution10";
    private static readonly string SOLUTION_MSG_11 = "solution11";

    internal EfeFilerService()
    {
    }

    #region IEfeFilerService Members
    public string[] listAgencies()
    {
        string[] result;

        // Returns whatever the ListAgencies delegate produces, or a fixed two-entry array when no
        // delegate is attached.
        if (mediator.ListAgencies == null)
            result = new string[] { "envagtab1", "envagtab2" };
        else
            result = mediator.ListAgencies();

        return result;
    }

    public string[] listFormTypes()
    {
        string[] result;

        // Same pattern as listAgencies: the delegate's result if one is set, otherwise four fixed
        // entries.
        if (mediator.ListFormTypes == null)
            result = new string[] { "envtaxtab1",
                "envtaxtab2", "envtaxtab3",
                "envtaxtab4" };
        else
            result = mediator.ListFormTypes();

        return result;
    }

    public void lookupFilingId(SenderInfoType senderInfo, string agencyID, out long filingID, out bool stateFound)
    {
        throw new NotImplementedException("Not supported");
    }

    /// <summary>
    /// Overrides are checked in a fixed order: a requested exception takes priority over a
    /// requested response. Statuses are built from the filings only when neither applies.
    /// senderInfo is not read on any path.
    /// </summary>
    public StatusMessageType[] submit(SenderInfoType senderInfo, FilingType[] filings)
    {
        // If the exception delegate returns null, nothing is thrown and control moves on to the
        // response override.
        if (mediator.RequestedSoapException != null)
        {
            SoapException requestedException = mediator.RequestedSoapException();
            if (requestedException != null)
                throw requestedException;
        }

        if (mediator.RequestedResponse != null)
            return mediator.RequestedResponse();

        // Fallback path. It yields one status per filing, and VerifyPaymentAmount may throw from
        // inside it for trigger payment amounts.
        return LoadStaticSubmitCall(filings);
    }

    /// <summary>
    /// Chooses its reply by precedence: the UseScheduleMessages setting first, then the sender
    /// version prefix, then the mediator's RequestedResponse, and last a default pair of messages.
    /// </summary>
    public EfeMessageType[] sync(SenderInfoType senderInfo, long beginToken)
    {
        const int issueYear = 2008;

        bool useScheduleMessages = false;
        // errorCode holds the Package#3 setting. It only matters when schedule messages are
        // enabled.
        string scheduleSetting = ConfigurationManager.AppSettings["UseScheduleMessages"];
        string errorCode = ConfigurationManager.AppSettings["Package#3"];

        // bool.Parse accepts only "true" or "false" (case-insensitive, surrounding whitespace
        // allowed). A missing setting (null) or any other text throws, the exception is swallowed,
        // and schedule messages stay off.
        try
        {
            useScheduleMessages = bool.Parse(scheduleSetting);
        }
        catch
        {
        }

        // When enabled, the reply always has exactly two messages, a payment status and a filing
        // status. Version and mediator are ignored.
        if (useScheduleMessages)
        {
            EfeMessageType[] scheduleMessages = new EfeMessageType[2];

            // A missing or empty Package#3 value gives two fixed messages with three errors each.
            // Any other value is treated as an error code for both messages.
            if (errorCode == null || errorCode.Equals(string.Empty))
            {
                scheduleMessages[0] = Create2008Schedule2FilingMessages1(senderInfo, beginToken);
                scheduleMessages[1] = Create2008Schedule2FilingMessages3(senderInfo, beginToken);
            }
            else
            {
                // Each builder maps the configured code through ConvertToInt. For example "ERR05"
                // gives category 3, while an unrecognised value gives 99 and the fixed
                // envsttd62/envsttd63 texts.
                scheduleMessages[0] = Create2008Schedule2FilingMessages(senderInfo, beginToken, errorCode);
                scheduleMessages[1] = Create2008FilingMessages(senderInfo, beginToken, errorCode);
            }

            return scheduleMessages;
        }

        EfeMessageType[] results = null;

        // The version is compared as text against issueYear and the two years after it, so any
        // version that begins with one of those three years takes the static path.
        // senderInfo.version must be non-null here, because StartsWith is called on it directly.
        if (senderInfo.version.StartsWith(issueYear.ToString())
            || senderInfo.version.StartsWith((issueYear + 1).ToString())
            || senderInfo.version.StartsWith((issueYear + 2).ToString()))
        {
            results = LoadStaticSyncCall(senderInfo, beginToken);
        }
        else if (mediator.RequestedResponse != null)
        {
            // Each mediator status is wrapped in its own EfeMessageType, keeping the order and
            // count. A null array from the delegate throws at responses.Length.
            StatusMessageType[] responses = mediator.RequestedResponse();
            results = new EfeMessageType[responses.Length];

            for (Int32 ii = 0; ii < results.Length; ii++)
            {
                EfeMessageType e = new EfeMessageType();
                e.Item = responses[ii];
                results[ii] = e;
            }
        }
        else
        {
            // Default reply when nothing else applies: one acknowledged transaction status and one
            // system-scope customer service message. Both carry filing 12341234 and client filing
            // id 1001, but they have different token ids (12312 and 12313).
            results = new EfeMessageType[2];

            StatusMessageType statusMessage = new StatusMessageType();
            statusMessage.clientFilingId = "1001";
            statusMessage.details = new MsgDetailsType[1];
            MsgDetailsType mdt = new MsgDetailsType();
            statusMessage.details[0] = mdt;

            AckDetailsType ad = new AckDetailsType();
            // Timestamps come from DateTime.Now when the reply is built, so they show the local
            // time of this call, not any request time.
            ad.ackTimestamp = DateTime.Now;
            string s = "iuhsjahdiudhuwhdiudna";
            ASCIIEncoding ae = new ASCIIEncoding();
            ad.rawAck = ae.GetBytes(s);
            mdt.Item = ad;

            statusMessage.filingId = 12341234;
            statusMessage.filingState = FilingStateType.AGENCY_ACK;
            statusMessage.rxTimestamp = DateTime.Now;
            statusMessage.scope = MessageScopeType.TRANSACTION;
            statusMessage.timestamp = DateTime.Now;
            statusMessage.tokenId = 12312;
            statusMessage.message = "envsttab14";

            EfeMessageType statusItem = new EfeMessageType();
            statusItem.Item = statusMessage;

            CustomerServiceMessageType serviceMessage = new CustomerServiceMessageType();
            serviceMessage.filingId = 12341234;
            serviceMessage.timestamp = DateTime.Now;
            serviceMessage.tokenId = 12313;
            serviceMessage.clientFilingId = "1001";
            serviceMessage.message = "Customer service message";
            serviceMessage.scope = MessageScopeType.SYSTEM;

            EfeMessageType serviceItem = new EfeMessageType();
            serviceItem.Item = serviceMessage;

            results[0] = statusItem;
            results[1] = serviceItem;
        }

        return results;
    }

    public EfeMessageType[] syncByDate(SenderInfoType senderInfo, DateTime beginDate, DateTime endDate)
    {
        throw new NotImplementedException("Not supported");
    }
    #endregion

    /// <summary>
    /// For now there is only one filing per submit.
    /// </summary>
    /// <param name="filings"></param>
    /// <returns></returns>
    private StatusMessageType[] LoadStaticSubmitCall(FilingType[] filings)
    {
        StatusMessageType statusMessage = null;
        // Builds one status per filing in the same order, so arr[i] answers filings[i]. A null
        // filings array, or a filing whose Item is null, throws before anything is returned.
        StatusMessageType[] arr = new StatusMessageType[filings.Length];

        for (int i = 0; i < filings.Length; i++)
        {
            statusMessage = new StatusMessageType();
            // Types are matched exactly with GetType().Equals. A subclass of these types matches
            // no branch, so submissionType keeps its default value.
            if (filings[i].Item.GetType().Equals(typeof(TaxReturnType)))
            {
                statusMessage.submissionType = SubmissionType.FILING;
            }
            else if (filings[i].Item.GetType().Equals(typeof(PaymentType)))
            {
                // The payment amount is checked before the status is filled in. A trigger amount
                // throws and aborts the whole submit, and statuses already built for earlier
                // filings are discarded.
                VerifyPaymentAmount(((PaymentType)filings[i].Item).paymentAmount);
                statusMessage.submissionType = SubmissionType.PAYMENT;
            }
            else if (filings[i].Item.GetType().Equals(typeof(EnrollmentType)))
            {
                statusMessage.submissionType = SubmissionType.ENROLL;
            }

            MsgDetailsType mdt = new MsgDetailsType();
            statusMessage.details = new MsgDetailsType[] { mdt };

            // clientFilingId is the only field taken from the request. The remaining fields repeat
            // the fixed values used by sync's default status.
            statusMessage.clientFilingId = filings[i].Item.clientFilingId;

            AckDetailsType ad = new AckDetailsType();
            ad.ackTimestamp = DateTime.Now;
            string s = "iuhsjahdiudhuwhdiudna";
            ASCIIEncoding ae = new ASCIIEncoding();
            ad.rawAck = ae.GetBytes(s);

            mdt.Item = ad;
            statusMessage.filingId = 12341234;
            statusMessage.filingState = FilingStateType.AGENCY_ACK;
            statusMessage.rxTimestamp = DateTime.Now;
            statusMessage.scope = MessageScopeType.TRANSACTION;
            statusMessage.timestamp = DateTime.Now;
            statusMessage.tokenId = 12312;
            statusMessage.message = "envsttab14";

            arr[i] = statusMessage;
        }

        return arr;
    }

    /// <summary>
    /// Per-instance map from an invariant-culture amount string to a trigger index from 0 to 17. It
    /// stays null until the first payment is verified.
    /// </summary>
    private Dictionary<string, int> PaymentAmountTriggers;
    /// <summary>
    /// Raises a fault for 18 specific amounts from one to eighteen cents, and returns normally for
    /// any other amount. Indices 10, 11 and 13 to 17 throw WebException or SoapHeaderException at
    /// once. Indices 0 to 9 and 12 choose an id that becomes a SoapException detail element at the
    /// end.
    /// </summary>
    private void VerifyPaymentAmount(decimal amt)
    {
        string exceptionId = null;
        // Decimal keeps its scale, so the text depends on how the amount was written. 0.07m gives
        // "0.07" and matches index 6, but 0.070m gives "0.070" and 0.1m gives "0.1", and neither
        // matches a key.
        string amountStr = Convert.ToString(amt, CultureInfo.InvariantCulture);
        int amount = 0;
        // The document and its Detail root are created up front. They are used only if an
        // exception id is chosen below.
        XmlDocument doc = new XmlDocument();
        XmlNode rootNode = doc.CreateNode(XmlNodeType.Element, "Detail", "");

        if (amountStr != null)
        {
            if (PaymentAmountTriggers == null)
            {
                PaymentAmountTriggers = new Dictionary<string, int>(18);
                PaymentAmountTriggers.Add("0.01", 0);
                PaymentAmountTriggers.Add("0.02", 1);
                PaymentAmountTriggers.Add("0.03", 2);
                PaymentAmountTriggers.Add("0.04", 3);
                PaymentAmountTriggers.Add("0.05", 4);
                PaymentAmountTriggers.Add("0.06", 5);
                PaymentAmountTriggers.Add("0.07", 6);
                PaymentAmountTriggers.Add("0.08", 7);
                PaymentAmountTriggers.Add("0.09", 8);
                PaymentAmountTriggers.Add("0.10", 9);
                PaymentAmountTriggers.Add("0.11", 10);
                PaymentAmountTriggers.Add("0.12", 11);
                PaymentAmountTriggers.Add("0.13", 12);
                PaymentAmountTriggers.Add("0.14", 13);
                PaymentAmountTriggers.Add("0.15", 14);
                PaymentAmountTriggers.Add("0.16", 15);
                PaymentAmountTriggers.Add("0.17", 16);
                PaymentAmountTriggers.Add("0.18", 17);
            }

            // Examples: 0.01 maps to index 0 and id "E001"; 0.06 maps to index 5 and "R862". 0.11
            // maps to index 10 and throws a WebException immediately, without building any SOAP
            // detail.
            if (PaymentAmountTriggers.TryGetValue(amountStr, out amount))
            {
                switch (amount)
                {
                    case 0:
                        exceptionId = "E001";
                        break;
                    case 1:
                        exceptionId = "2";
                        break;
                    case 2:
                        exceptionId = "4";
                        break;
                    case 3:
                        exceptionId = "3";
                        break;
                    case 4:
                        exceptionId = "5";
                        break;
                    case 5:
                        exceptionId = "R862";
                        break;
                    case 6:
                        exceptionId = "R074";
                        break;
                    case 7:
                        exceptionId = "6";
                        break;
                    case 8:
                        exceptionId = "7";
                        break;
                    case 9:
                        exceptionId = "8";
                        break;
                    case 10:
                        throw new WebException("envsttc5");
                    case 11:
                        throw new SoapHeaderException("envbps16", SoapException.ClientFaultCode);
                    case 12:
                        exceptionId = "30";
                        break;
                    case 13:
                        throw new WebException("envbps14", WebExceptionStatus.ConnectFailure);
                    case 14:
                        throw new WebException("envbps14", WebExceptionStatus.ConnectionClosed);
                    case 15:
                        throw new WebException("envsttd1", WebExceptionStatus.Timeout);
                    case 16:
                        throw new WebException("envbps14", WebExceptionStatus.SecureChannelFailure);
                    case 17:
                        throw new WebException("envbpw18", WebExceptionStatus.UnknownError);
                }
            }
        }

        // Reached only when no case threw directly. The SoapException is thrown here, so the
        // caller of submit receives it as a fault.
        if (exceptionId != null)
            throw SoapFaultException(doc, exceptionId, rootNode);
    }

    /// <summary>
    /// Appends one empty element, named by exceptionId, under the Detail root and uses that root as
    /// the detail of a client-fault SoapException. For "E001", the detail is a Detail element
    /// containing an empty E001 element.
    /// </summary>
    private static SoapException SoapFaultException(XmlDocument doc, string exceptionId, XmlNode rootNode)
    {
        XmlNode detail1 = doc.CreateNode(XmlNodeType.Element, exceptionId, "");
        rootNode.AppendChild(detail1);

        return new SoapException("envbpw23", SoapException.ClientFaultCode,
             "envbpw23", rootNode);
    }

    /// <summary>
    /// Builds one message per comma-separated part of senderInfo.legalName. Each part is the client
    /// filing id, and the part at the same index in senderInfo.filerId is a state code. The version
    /// suffix decides the detail: "30" gives an acknowledgement, "31" gives an error whose code is
    /// the legalName part, and any other suffix leaves the detail item, filing state and message
    /// unset.
    /// </summary>
    private EfeMessageType[] LoadStaticSyncCall(SenderInfoType senderInfo, long beginToken)
    {
        StatusMessageType statusMessage;
        char[] splitCriteria = { ',' };

        EfeMessageType efeMessageType = null;

        string version = senderInfo.version;
        string[] elements = senderInfo.legalName.Split(splitCriteria);
        // When the version ends in 30 or 31, filerId must split into at least as many parts as
        // legalName, or filingIds[i] throws IndexOutOfRangeException.
        string[] filingIds = senderInfo.filerId.Split(splitCriteria);

        string[] errors = null;

        EfeMessageType[] EfeArray = new EfeMessageType[elements.Length];

        for (int i = 0; i < elements.Length; i++)
        {
            statusMessage = new StatusMessageType();
            statusMessage.clientFilingId = elements[i];
            statusMessage.details = new MsgDetailsType[1];

            MsgDetailsType mdt = new MsgDetailsType();
            statusMessage.details[0] = mdt;

            // Example: legalName "A,B", filerId "D066,D070" and a version ending in 30 give two
            // messages, for clients A and B, with states EFE_REJECT and AGENCY_SUBMIT.
            if (senderInfo.version.EndsWith("30"))
            {
                AckDetailsType ad = new AckDetailsType();
                ad.ackTimestamp = DateTime.Now;
                string s = "iuhsjahdiudhuwhdiudna";
                ASCIIEncoding ae = new ASCIIEncoding();
                ad.rawAck = ae.GetBytes(s);

                statusMessage.details[0].Item = ad;
                statusMessage.filingState = GetFilingState(filingIds[i]);
                statusMessage.message = "envsttd19";
            }

            if (senderInfo.version.EndsWith("31"))
            {
                // The error codes are the legalName parts themselves, so message i gets errorCode
                // elements[i]. For a part "X1", both problemMsg and the status message become
                // "envsttd17X1".
                errors = senderInfo.legalName.Split(splitCriteria);

                ErrorDetailsType errorDetail = new ErrorDetailsType();
                errorDetail.errorCode = errors[i];
                errorDetail.problemMsg = "envsttd17" + errorDetail.errorCode;
                errorDetail.solutionMsg = "envsttd18";

                statusMessage.filingState = GetFilingState(filingIds[i]);
                statusMessage.details[0].Item = errorDetail;
                statusMessage.message = "envsttd17" + errorDetail.errorCode;
            }

            statusMessage.filingId = 12341234;
            statusMessage.rxTimestamp = DateTime.Now;
            statusMessage.scope = MessageScopeType.TRANSACTION;
            statusMessage.timestamp = DateTime.Now;
            // tokenId repeats the caller's beginToken on every message, unlike the fixed token ids
            // in the default sync reply.
            statusMessage.tokenId = beginToken;

            efeMessageType = new EfeMessageType();
            efeMessageType.Item = statusMessage;

            EfeArray[i] = efeMessageType;
        }

        return EfeArray;
    }

    /// <summary>
    /// Fixed payment status with three error details (L008, L015, R600). Its state comes from code
    /// D068, which GetFilingState maps to EFE_SUBMIT. Only the first comma part of legalName is
    /// used. An empty legalName still splits into one part, so index 0 is present, but a null
    /// legalName throws.
    /// </summary>
    private EfeMessageType Create2008Schedule2FilingMessages1(SenderInfoType senderInfo, long beginToken)
    {
        char[] splitCriteria = { ',' };
        string[] splitLegalName = senderInfo.legalName.Split(splitCriteria);

        EfeMessageType efeMessageType = new EfeMessageType();
        StatusMessageType status = new StatusMessageType();
        status.clientFilingId = splitLegalName[0];
        // The three detail slots are filled in order, and each ErrorDetailsType is wrapped in its
        // own MsgDetailsType.
        status.details = new MsgDetailsType[3];
        status.submissionType = SubmissionType.PAYMENT;
        status.submissionTypeSpecified = true;

        ErrorDetailsType errorDetails1 = new ErrorDetailsType();
        errorDetails1.errorCode = "L008";
        errorDetails1.problemMsg = "envsttd44";
        errorDetails1.solutionMsg = "envsttd45";
        MsgDetailsType details1 = new MsgDetailsType();
        status.details[0] = details1;
        status.details[0].Item = errorDetails1;

        ErrorDetailsType errorDetails2 = new ErrorDetailsType();
        errorDetails2.errorCode = "L015";
        errorDetails2.problemMsg = "envsttd46";
        errorDetails2.solutionMsg = "envsttd47";
        MsgDetailsType details2 = new MsgDetailsType();
        status.details[1] = details2;
        status.details[1].Item = errorDetails2;

        ErrorDetailsType errorDetails3 = new ErrorDetailsType();
        errorDetails3.errorCode = "R600";
        errorDetails3.problemMsg = "envsttd48";
        errorDetails3.solutionMsg = "envsttd49";
        MsgDetailsType details3 = new MsgDetailsType();
        status.details[2] = details3;
        status.details[2].Item = errorDetails3;

        status.filingState = GetFilingState("D068");
        status.message = "envsttd50";
        status.filingId = 12341234;
        status.rxTimestamp = DateTime.Now;
        status.scope = MessageScopeType.TRANSACTION;
        status.timestamp = DateTime.Now;
        status.tokenId = beginToken;
        efeMessageType.Item = status;

        return efeMessageType;
    }

    /// <summary>
    /// Filing counterpart of the payment builder above, with errors R602 to R604. Code D070 maps to
    /// AGENCY_SUBMIT.
    /// </summary>
    private EfeMessageType Create2008Schedule2FilingMessages3(SenderInfoType senderInfo, long beginToken)
    {
        char[] splitCriteria = { ',' };
        string[] splitLegalName = senderInfo.legalName.Split(splitCriteria);

        EfeMessageType efeMessageType = new EfeMessageType();
        StatusMessageType status = new StatusMessageType();
        status.clientFilingId = splitLegalName[0];
        status.details = new MsgDetailsType[3];
        status.submissionType = SubmissionType.FILING;
        status.submissionTypeSpecified = true;

        ErrorDetailsType errorDetails1 = new ErrorDetailsType();
        errorDetails1.errorCode = "R602";
        errorDetails1.problemMsg = "envsttd51";
        errorDetails1.solutionMsg = "envsttd52";
        MsgDetailsType details1 = new MsgDetailsType();
        status.details[0] = details1;
        status.details[0].Item = errorDetails1;

        ErrorDetailsType errorDetails2 = new ErrorDetailsType();
        errorDetails2.errorCode = "R603";
        errorDetails2.problemMsg = "envsttd53";
        errorDetails2.solutionMsg = "envsttd54";
        MsgDetailsType details2 = new MsgDetailsType();
        status.details[1] = details2;
        status.details[1].Item = errorDetails2;

        ErrorDetailsType errorDetails3 = new ErrorDetailsType();
        errorDetails3.errorCode = "R604";
        errorDetails3.problemMsg = "envsttd55";
        errorDetails3.solutionMsg = "envsttd56";
        MsgDetailsType details3 = new MsgDetailsType();
        status.details[2] = details3;
        status.details[2].Item = errorDetails3;

        status.filingState = GetFilingState("D070");
        status.message = "envsttd57";
        status.filingId = 12341234;
        status.rxTimestamp = DateTime.Now;
        status.scope = MessageScopeType.TRANSACTION;
        status.timestamp = DateTime.Now;
        status.tokenId = beginToken;
        efeMessageType.Item = status;

        return efeMessageType;
    }

    /// <summary>
    /// Payment status with one error detail. Its code is the configured setting, and its texts
    /// depend on the category ConvertToInt gives that setting.
    /// </summary>
    private EfeMessageType Create2008Schedule2FilingMessages(SenderInfoType senderInfo, long beginToken, string errorCode)
    {
        char[] splitCriteria = { ',' };
        string[] splitLegalName = senderInfo.legalName.Split(splitCriteria);
        StatusMessageType status;

        // Example: "ERR15" gives 6, so PROBLEM_MSG_6 and SOLUTION_MSG_6 are resolved through
        // ResourceHelper. Every value ConvertToInt can return has a case below, so problemMsg and
        // solutionMsg are always set.
        int code = ConvertToInt(errorCode);

        EfeMessageType efeMessageType = new EfeMessageType();

        status = new StatusMessageType();
        status.clientFilingId = splitLegalName[0];
        status.details = new MsgDetailsType[1];
        status.submissionType = SubmissionType.PAYMENT;
        status.submissionTypeSpecified = true;

        ErrorDetailsType errorDetails = new ErrorDetailsType();
        errorDetails.errorCode = errorCode;

        switch (code)
        {
            case 2:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_2);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_2);
                break;
            case 3:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_3);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_3);
                break;
            case 4:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_4);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_4);
                break;
            case 5:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_5);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_5);
                break;
            case 6:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_6);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_6);
                break;
            case 7:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_7);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_7);
                break;
            case 8:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_8);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_8);
                break;
            case 9:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_9);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_9);
                break;
            case 10:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_10);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_10);
                break;
            case 11:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_11);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_11);
                break;
            // Category 99 comes from any code missing from ConvertToInt's table. Its texts are
            // assigned directly, not looked up through ResourceHelper.
            case 99:
                errorDetails.problemMsg = "envsttd62";
                errorDetails.solutionMsg = "envsttd63";
                break;
        }

        MsgDetailsType details = new MsgDetailsType();
        status.details[0] = details;
        status.details[0].Item = errorDetails;

        // D069 is not a key in GetFilingState's table, so the state falls back to AGENCY_ACK.
        status.filingState = GetFilingState("D069");
        status.message = "envsttd50";
        status.filingId = 12341234;
        status.rxTimestamp = DateTime.Now;
        status.scope = MessageScopeType.TRANSACTION;
        status.timestamp = DateTime.Now;
        status.tokenId = beginToken;

        efeMessageType.Item = status;

        return efeMessageType;
    }

    /// <summary>
    /// Identical to Create2008Schedule2FilingMessages except that submissionType is FILING. Both
    /// share the status text, state code D069 and the category-to-message mapping.
    /// </summary>
    private EfeMessageType Create2008FilingMessages(SenderInfoType senderInfo, long beginToken, string errorCode)
    {
        char[] splitCriteria = { ',' };
        string[] splitLegalName = senderInfo.legalName.Split(splitCriteria);
        StatusMessageType status;

        int code = ConvertToInt(errorCode);

        EfeMessageType efeMessageType = new EfeMessageType();

        status = new StatusMessageType();
        status.clientFilingId = splitLegalName[0];
        status.details = new MsgDetailsType[1];
        status.submissionType = SubmissionType.FILING;
        status.submissionTypeSpecified = true;

        ErrorDetailsType errorDetails = new ErrorDetailsType();
        errorDetails.errorCode = errorCode;

        switch (code)
        {
            case 2:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_2);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_2);
                break;
            case 3:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_3);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_3);
                break;
            case 4:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_4);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_4);
                break;
            case 5:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_5);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_5);
                break;
            case 6:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_6);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_6);
                break;
            case 7:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_7);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_7);
                break;
            case 8:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_8);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_8);
                break;
            case 9:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_9);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_9);
                break;
            case 10:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_10);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_10);
                break;
            case 11:
                errorDetails.problemMsg = ResourceHelper.GetString(PROBLEM_MSG_11);
                errorDetails.solutionMsg = ResourceHelper.GetString(SOLUTION_MSG_11);
                break;
            case 99:
                errorDetails.problemMsg = "envsttd62";
                errorDetails.solutionMsg = "envsttd63";
                break;
        }

        MsgDetailsType details = new MsgDetailsType();
        status.details[0] = details;
        status.details[0].Item = errorDetails;

        status.filingState = GetFilingState("D069");
        status.message = "envsttd50";
        status.filingId = 12341234;
        status.rxTimestamp = DateTime.Now;
        status.scope = MessageScopeType.TRANSACTION;
        status.timestamp = DateTime.Now;
        status.tokenId = beginToken;

        efeMessageType.Item = status;

        return efeMessageType;
    }

    /// <summary>
    /// Per-instance map from the configured codes ERR01 to ERR53 to message categories 2 to 11. It
    /// is built on first use.
    /// </summary>
    private Dictionary<string, int> EfeExceptionId;
    /// <summary>
    /// Returns the category for a known code, and 99 for null or any unknown code. Lookup uses
    /// default case-sensitive string comparison, so "err01" also gives 99.
    /// </summary>
    private int ConvertToInt(string exceptionId)
    {
        if (EfeExceptionId == null)
        {
            EfeExceptionId = new Dictionary<string, int>(53);
            EfeExceptionId.Add("ERR01", 2);
            EfeExceptionId.Add("ERR02", 2);
            EfeExceptionId.Add("ERR03", 2);
            EfeExceptionId.Add("ERR04", 2);
            EfeExceptionId.Add("ERR05", 3);
            EfeExceptionId.Add("ERR06", 3);
            EfeExceptionId.Add("ERR07", 3);
            EfeExceptionId.Add("ERR08", 3);
            EfeExceptionId.Add("ERR09", 3);
            EfeExceptionId.Add("ERR10", 3);
            EfeExceptionId.Add("ERR11", 4);
            EfeExceptionId.Add("ERR12", 4);
            EfeExceptionId.Add("ERR13", 4);
            EfeExceptionId.Add("ERR14", 5);
            EfeExceptionId.Add("ERR15", 6);
            EfeExceptionId.Add("ERR16", 6);
            EfeExceptionId.Add("ERR17", 6);
            EfeExceptionId.Add("ERR18", 6);
            EfeExceptionId.Add("ERR19", 6);
            EfeExceptionId.Add("ERR20", 6);
            EfeExceptionId.Add("ERR21", 6);
            EfeExceptionId.Add("ERR22", 6);
            EfeExceptionId.Add("ERR23", 6);
            EfeExceptionId.Add("ERR24", 6);
            EfeExceptionId.Add("ERR25", 6);
            EfeExceptionId.Add("ERR26", 6);
            EfeExceptionId.Add("ERR27", 6);
            EfeExceptionId.Add("ERR28", 6);
            EfeExceptionId.Add("ERR29", 6);
            EfeExceptionId.Add("ERR30", 6);
            EfeExceptionId.Add("ERR31", 6);
            EfeExceptionId.Add("ERR32", 6);
            EfeExceptionId.Add("ERR33", 6);
            EfeExceptionId.Add("ERR34", 7);
            EfeExceptionId.Add("ERR35", 7);
            EfeExceptionId.Add("ERR36", 7);
            EfeExceptionId.Add("ERR37", 7);
            EfeExceptionId.Add("ERR38", 7);
            EfeExceptionId.Add("ERR39", 7);
            EfeExceptionId.Add("ERR40", 7);
            EfeExceptionId.Add("ERR41", 7);
            EfeExceptionId.Add("ERR42", 7);
            EfeExceptionId.Add("ERR43", 7);
            EfeExceptionId.Add("ERR44", 7);
            EfeExceptionId.Add("ERR45", 7);
            EfeExceptionId.Add("ERR46", 7);
            EfeExceptionId.Add("ERR47", 7);
            EfeExceptionId.Add("ERR48", 7);
            EfeExceptionId.Add("ERR49", 8);
            EfeExceptionId.Add("ERR50", 8);
            EfeExceptionId.Add("ERR51", 9);
            EfeExceptionId.Add("ERR52", 10);
            EfeExceptionId.Add("ERR53", 11);
        }

        // Null is checked first because Dictionary.ContainsKey throws ArgumentNullException for a
        // null key.
        if (exceptionId != null && EfeExceptionId.ContainsKey(exceptionId))
            return EfeExceptionId[exceptionId];
        else
            return 99;
    }

    private Dictionary<string, FilingStateType> EfilingState;
    /// <summary>
    /// Maps state codes to filing states. D066, D067, D068 and D070 give EFE_REJECT, AGENCY_REJECT,
    /// EFE_SUBMIT and AGENCY_SUBMIT. D064 and any code not in the table, including null, give
    /// AGENCY_ACK.
    /// </summary>
    private FilingStateType GetFilingState(string exceptionId)
    {

        if (EfilingState == null)
        {
            EfilingState = new Dictionary<string, FilingStateType>(6);

            EfilingState.Add("", FilingStateType.AGENCY_ACK);
            EfilingState.Add("D064", FilingStateType.AGENCY_ACK);
            EfilingState.Add("D066", FilingStateType.EFE_REJECT);
            EfilingState.Add("D068", FilingStateType.EFE_SUBMIT);
            EfilingState.Add("D070", FilingStateType.AGENCY_SUBMIT);
            EfilingState.Add("D067", FilingStateType.AGENCY_REJECT);
        }

        // The null check guards ContainsKey, which throws on a null key, and sends null to the
        // AGENCY_ACK fallback.
        if (exceptionId != null && EfilingState.ContainsKey(exceptionId))
            return EfilingState[exceptionId];
        else
            return FilingStateType.AGENCY_ACK;
    }
}
