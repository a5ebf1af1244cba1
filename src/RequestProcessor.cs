/*
 * Builds the outgoing service request from a transaction request kept in a shared request table,
 * and turns returned status messages into transaction responses. ProcessRequest reads credentials
 * from WorkflowStage.First and the transaction from Second, then writes sender info under Fifth
 * and the mapped filings array under Fourth. MapStatusMessages reads StatusMessageType results
 * under Sixth from the response table and stores a response list under Third. As an IErrorHandler,
 * CaptureState runs the request side and RestoreState the response side, and ShouldRetry returns
 * false for every exception.
 */
using System;
using System.Collections;

using Intuit.Services.EFE;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Messaging;

internal class RequestProcessor : IErrorHandler
{
    public void ProcessRequest(Hashtable requestInfo, Hashtable responseInfo)
    {
        // Sender info is added before filings; both use Hashtable.Add, so running this twice on
        // the same table throws ArgumentException at the duplicate Fifth key.
        this.AddSenderInfo(requestInfo, responseInfo);
        this.AddFilingRequests(requestInfo, responseInfo);
    }

    void IErrorHandler.CaptureState(Hashtable requestInfo, Hashtable responseInfo)
    {
        this.ProcessRequest(requestInfo, responseInfo);
    }

    private void AddFilingRequests(Hashtable requestInfo, Hashtable responseInfo)
    {
        IEFPTransactionRequest request = (IEFPTransactionRequest)requestInfo[WorkflowStage.Second];
        // Every non-null transaction kind is mapped, so one request can yield several filings,
        // ordered payment, filing, enrollment, payment-and-filing, then W2 warehousing.
        ArrayList requestArguments = new ArrayList();
        IEFPPaymentTransaction paymentTransaction = request.PaymentTransaction;
        if (paymentTransaction != null)
        {
            PaymentType efeRequest = PaymentTypeMapper.MapPaymentTransaction(paymentTransaction);
            requestArguments.Add(efeRequest);
        }
        //if the serviceRequest is enrollment, paymentAndFiling, Filing or W2Warehousing
        // call the corresponding method and add it to the array
        IEFPFilingTransaction filingTransaction = request.FilingTransaction;
        if (filingTransaction != null)
        {
            TaxReturnType efeRequest = TaxReturnBuilder.ToTaxReturn(filingTransaction);
            requestArguments.Add(efeRequest);
        }
        IEFPEnrollmentTransaction enrollmentTransaction = request.EnrollmentTransaction;
        if (enrollmentTransaction != null)
        {
            EnrollmentMapper enrollmentMapper = new EnrollmentMapper();
            EnrollmentType efeRequest = enrollmentMapper.MapEnrollment(enrollmentTransaction);
            requestArguments.Add(efeRequest);
        }
        IEFPPaymentAndFilingTransaction paymentAndFilingTransaction = request.PaymentAndFilingTransaction;
        if (paymentAndFilingTransaction != null)
        {
            PaymentType efeRequest = PaymentTypeMapper.MapPaymentAndFilingTransaction(paymentAndFilingTransaction);
            requestArguments.Add(efeRequest);
        }
        IEFPW2WarehousingTransaction w2WarehousingTransaction = request.W2WarehousingTransaction;
        if (w2WarehousingTransaction != null)
        {
            TaxReturnType efeRequest = TaxReturnBuilder.ToTaxReturn(w2WarehousingTransaction);
            requestArguments.Add(efeRequest);
        }

        //convert the arraylist to an array
        BaseFilingType[] filings = (BaseFilingType[])requestArguments.ToArray(typeof(Intuit.Services.EFE.BaseFilingType));
        requestInfo.Add(WorkflowStage.Fourth, filings);
    }

    private void AddSenderInfo(Hashtable requestInfo, Hashtable responseInfo)
    {
        IEFPServiceCredentials serviceCredentials = (IEFPServiceCredentials)requestInfo[WorkflowStage.First];
        SenderInfoType senderInfo = SenderInfoBuilder.BuildSenderInfo(serviceCredentials);
        requestInfo.Add(WorkflowStage.Fifth, senderInfo);
    }

    public void MapStatusMessages(Hashtable requestInfo,Hashtable responseInfo)
    {
        // A missing Sixth entry gives null here, and ArrayList.Adapter then throws
        // ArgumentNullException.
        StatusMessageType[] results = (StatusMessageType[])responseInfo[WorkflowStage.Sixth];

        // convert the array to an array list
        ArrayList resultList = System.Collections.ArrayList.Adapter(results);

        //create a result list object
        IEFPTransactionResponseList responseList = new EFPTransactionResponseList();

        foreach (StatusMessageType statusMessageType in resultList)
        {
            // Responses keep the order of the status messages.
            IEFPTransactionResponse response = ResponseTypeMapper.MapStatusMessageType(statusMessageType);
                responseList.Add(response);
        }

        responseInfo.Add(WorkflowStage.Third, responseList);
    }

    void IErrorHandler.RestoreState(Hashtable requestInfo, Hashtable responseInfo)
    {
        this.MapStatusMessages(requestInfo, responseInfo);
    }
    public bool ShouldRetry(System.Exception exception)
    {
        return false;
    }
}
