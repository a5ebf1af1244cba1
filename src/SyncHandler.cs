/*
 * Calls the filer service's sync with the sender info and the last token taken from the context,
 * logs how long the call took, and stores the returned messages in the results under the Sixth
 * stage. Nothing is undone on failure, and no error is retried.
 */
using Intuit.Services.EFE;
using System;
using System.Collections;
using System.Web.Services.Protocols;
using Intuit.Payroll.ServiceGateway.Adapter;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

internal class SyncHandler : IErrorHandler
{
    public void CaptureState(System.Collections.Hashtable context, System.Collections.Hashtable results)
    {
        SenderInfoType senderInfo = (SenderInfoType)context[WorkflowStage.Fifth];
        if (senderInfo == null)
        {
            throw new ValidationException(Resources.SenderInfoNull);
        }

        // Unboxing requires the entry to be a boxed long. A missing entry is null and makes this
        // cast throw, unlike the sender info check above.
        long tokenId = (long)context[WorkflowStage.Fourth];
        IEfeFilerService filerService = EfeFilerServiceProvider.GetInstance().GetFilerService();

        Instrumentation.WriteLine(Resources.SubmitManageComponentLog, Resources.SubmitManageComponentLogEntry);
        Timer syncTimer = new Timer();
        syncTimer.Start();
        EfeMessageType[] messages = filerService.sync(senderInfo, tokenId);
        syncTimer.Stop();
        Instrumentation.WriteLine(Resources.SubmitManageComponentLog,
                                  Resources.SubmitManageComponentLogExit,
                                  syncTimer.TotalMilliseconds);
        results.Add(WorkflowStage.Sixth, messages);
    }

    public void RestoreState(System.Collections.Hashtable context, System.Collections.Hashtable results)
    {
    }

    public bool ShouldRetry(System.Exception error)
    {
        return false;
    }
}
