/*
 * Submits a batch of filings to the filer service as one workflow step. It reads the sender info
 * and the filings from the context table, wraps each filing, and calls submit with timing logged
 * around the call. It then stores the returned status messages in the results table.
 */
using System;
using System.Collections;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Services.EFE;

internal class FilingSubmitHandler : IErrorHandler
{
	public void CaptureState(Hashtable context, Hashtable results)
	{
		// A missing key yields null from the Hashtable, so this check also catches a stage that
		// never stored sender info.
		SenderInfoType senderInfo = (SenderInfoType)context[WorkflowStage.Fifth];
		if (senderInfo == null)
		{
			throw new ValidationException(Resources.SenderInfoNull);
		}
		BaseFilingType[] filings = (BaseFilingType[])context[WorkflowStage.Fourth];
		if (filings == null)
		{
			throw new ValidationException(Resources.FilingsNull);
		}
		FilingType[] wrappedFilings = new FilingType[filings.Length];
		for (int i = 0; i < filings.Length; i++)
		{
			FilingType filingType = new FilingType();
			filingType.Item = filings[i];
			wrappedFilings[i] = filingType;
		}
		IEfeFilerService filerService = EfeFilerServiceProvider.GetInstance().GetFilerService();
		Instrumentation.WriteLine(Resources.SubmitManageComponentLog, Resources.SubmitManageComponentLogEntry);
		Timer submitTimer = new Timer();
		submitTimer.Start();
		StatusMessageType[] statusMessages = filerService.submit(senderInfo, wrappedFilings);
		submitTimer.Stop();
		Instrumentation.WriteLine(Resources.SubmitManageComponentLog,
		                          Resources.SubmitManageComponentLogExit,
		                          submitTimer.TotalMilliseconds);
		// Hashtable.Add throws if this key is already present, so this step must run only once per
		// results table.
		results.Add(WorkflowStage.Sixth, statusMessages);
	}

	public void RestoreState(Hashtable context, Hashtable results)
	{
	}

	public bool ShouldRetry(Exception error)
	{
		return false;
	}
}
