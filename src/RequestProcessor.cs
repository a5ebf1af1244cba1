using System;
using System.Collections;

using Intuit.Services.EFE;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Messaging;

internal class RequestProcessor : IErrorHandler
{
    public void ProcessRequest(Hashtable requestInfo, Hashtable responseInfo)
    {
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
        ArrayList requestArguments = new ArrayList();
        IEFPPaymentTransaction PaymentTransactionRequest = request.PaymentTransaction;
        if (PaymentTransactionRequest != null)
        {
            PaymentType efeRequest = PaymentTypeMapper.MapPaymentTransaction(PaymentTransactionRequest);
            requestArguments.Add(efeRequest);
        }
        //iif the serviceRequest is enrollment, paymentAndFiling, Filing or W2Warehousing
        // call the corresponding method and add it to the array
        IEFPFilingTransaction FilingTransactionRequest = request.FilingTransaction;
        if (FilingTransactionRequest != null)
        {
            TaxReturnType efeRequest = TaxReturnBuilder.ToTaxReturn(FilingTransactionRequest);
            requestArguments.Add(efeRequest);
        }
        IEFPEnrollmentTransaction EnrollmentTransactionRequest = request.EnrollmentTransaction;
        if (EnrollmentTransactionRequest != null)
        {
            EnrollmentMapper enrollmentMapper = new EnrollmentMapper();
            EnrollmentType efeRequest = enrollmentMapper.MapEnrollment(EnrollmentTransactionRequest);
            requestArguments.Add(efeRequest);
        }
        IEFPPaymentAndFilingTransaction PaymentAndFilingTransactionRequest = request.PaymentAndFilingTransaction;
        if (PaymentAndFilingTransactionRequest != null)
        {
            PaymentType efeRequest = PaymentTypeMapper.MapPaymentAndFilingTransaction(PaymentAndFilingTransactionRequest);
            requestArguments.Add(efeRequest);
        }
        IEFPW2WarehousingTransaction W2WarehousingTransactionRequest = request.W2WarehousingTransaction;
        if (W2WarehousingTransactionRequest != null)
        {
            TaxReturnType efeRequest = TaxReturnBuilder.ToTaxReturn(W2WarehousingTransactionRequest);
            requestArguments.Add(efeRequest);
        }

        //convert the arraylist to an array
        BaseFilingType[] EFERequest = (BaseFilingType[])requestArguments.ToArray(typeof(Intuit.Services.EFE.BaseFilingType));
        requestInfo.Add(WorkflowStage.Fourth, EFERequest);
    }

    private void AddSenderInfo(Hashtable requestInfo, Hashtable responseInfo)
    {
        IEFPServiceCredentials serviceCredentials = (IEFPServiceCredentials)requestInfo[WorkflowStage.First];
        SenderInfoType senderInfo = SenderInfoBuilder.BuildSenderInfo(serviceCredentials);
        requestInfo.Add(WorkflowStage.Fifth, senderInfo);
    }

    public void MapStatusMessages(Hashtable requestInfo,Hashtable responseInfo)
    {
        object statusMessages = responseInfo[WorkflowStage.Sixth];
        StatusMessageType[] results = (StatusMessageType[])statusMessages;

        // convert the array to an array list
        ArrayList results_ArrayList = System.Collections.ArrayList.Adapter(results);

        //create a result list object
        IEFPTransactionResponseList responseList = new EFPTransactionResponseList();

        foreach (StatusMessageType statusMessageType in results_ArrayList)
        {
            IEFPTransactionResponse EFEServiceResultObject = ResponseTypeMapper.MapStatusMessageType(statusMessageType);
                responseList.Add(EFEServiceResultObject);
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
