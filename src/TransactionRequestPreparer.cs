/*
 * Puts the transaction request's credentials into the context under the First stage for later
 * steps. Hashtable.Add throws if that key already exists, and the step never asks for a retry.
 */
using System.Collections;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

internal class TransactionRequestPreparer : IErrorHandler
{
	public void CaptureState(Hashtable context, Hashtable results)
	{
		IEFPTransactionRequest transactionRequest = (IEFPTransactionRequest)context[WorkflowStage.Second];
		context.Add(WorkflowStage.First, transactionRequest.ServiceCredentials);
	}

	public void RestoreState(Hashtable context, Hashtable results)
	{
	}

	public bool ShouldRetry(System.Exception error)
	{
		return false;
	}
}
