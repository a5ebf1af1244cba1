/*
 * Validates a transaction request, choosing the checks by the first non-null transaction kind in
 * the order payment, filing, enrollment, payment-and-filing, W2 warehousing. Service credentials
 * are checked in every case, via ValidateForFiling for W2 warehousing and ValidateForSync
 * otherwise, ahead of the transaction-specific checks.
 */
using System;
using System.Collections;

using Intuit.Payroll.ServiceGateway.Api;

internal class TransactionRouter : IErrorHandler
{

    public void CaptureState(Hashtable requestInfo,Hashtable responseInfo)
    {
        // The request comes from WorkflowStage.Second, the same slot RequestProcessor maps from.
        IEFPTransactionRequest request = (IEFPTransactionRequest)requestInfo[WorkflowStage.Second];
        IEFPServiceCredentials serviceCredentials = request.ServiceCredentials;

        // Only one branch runs, so when several transaction kinds are set only the first is
        // validated, even though RequestProcessor maps all of them.
        if (request.PaymentTransaction != null)
        {
            CredentialsValidator.ValidateForSync(serviceCredentials);
            AgencyCredentialValidator.ValidateAgencyCredentials(request.PaymentTransaction.TransactionHeader.AgencyCredentials);
            PaymentValidator.ValidatePayment(request.PaymentTransaction.Payment);
        }
        else if (request.FilingTransaction != null)
        {
            CredentialsValidator.ValidateForSync(serviceCredentials);
            FilingValidator.ValidateFiling(request.FilingTransaction.Filing);
        }
        else if (request.EnrollmentTransaction != null)
        {
            CredentialsValidator.ValidateForSync(serviceCredentials);
            EnrollmentValidator.Validate(request.EnrollmentTransaction.Enrollment);
        }
        else if (request.PaymentAndFilingTransaction != null)
        {
            CredentialsValidator.ValidateForSync(serviceCredentials);
            AgencyCredentialValidator.ValidateAgencyCredentials(request.PaymentAndFilingTransaction.TransactionHeader.AgencyCredentials);
            PaymentValidator.ValidatePayment(request.PaymentAndFilingTransaction.Payment);
            FilingValidator.ValidateFiling(request.PaymentAndFilingTransaction.Filing);
        }
        else if (request.W2WarehousingTransaction != null)
        {
            CredentialsValidator.ValidateForFiling(serviceCredentials);
            FilingValidator.ValidateFiling(request.W2WarehousingTransaction.Filing);
        }
        else
        {
            // With no transaction set, only the service credentials are checked.
            CredentialsValidator.ValidateForSync(serviceCredentials);
        }

    }

    /// <summary>
    /// No response-side work is done here.
    /// </summary>
    public void RestoreState(Hashtable requestInfo, Hashtable responseInfo)
    {
    }

    public bool ShouldRetry(System.Exception exception)
    {
        return false;
    }
}
