/*
 * Takes the sync request stored under the Second stage and runs the sync credential checks on its
 * credentials, letting any ValidationException propagate. The step keeps no state and never asks
 * for a retry.
 */
using System.Collections;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

internal class SyncCredentialsValidator : IErrorHandler
{
	public void CaptureState(Hashtable context, Hashtable results)
	{
		IEFPSynchronizeRequest syncRequest = (IEFPSynchronizeRequest)context[WorkflowStage.Second];
		IEFPServiceCredentials credentials = syncRequest.ServiceCredentials;
		CredentialsValidator.ValidateForSync(credentials);
	}

	public void RestoreState(Hashtable context, Hashtable results)
	{
	}

	public bool ShouldRetry(System.Exception error)
	{
		return false;
	}
}
