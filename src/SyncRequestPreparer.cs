/*
 * Copies the sync request's credentials and last token into the context under the First and Fourth
 * stages for later steps. Hashtable.Add throws if either key is already set.
 */
using System.Collections;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

internal class SyncRequestPreparer : IErrorHandler
{
	public void CaptureState(Hashtable context, Hashtable results)
	{
		IEFPSynchronizeRequest syncRequest = (IEFPSynchronizeRequest)context[WorkflowStage.Second];
		context.Add(WorkflowStage.First, syncRequest.ServiceCredentials);
		context.Add(WorkflowStage.Fourth, syncRequest.LastToken);
	}

	public void RestoreState(Hashtable context, Hashtable results)
	{
	}

	public bool ShouldRetry(System.Exception error)
	{
		return false;
	}
}
