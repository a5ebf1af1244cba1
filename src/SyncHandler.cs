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
        Intuit.Services.EFE.SenderInfoType senderInfo;
        long tokenId;
        Intuit.Services.EFE.EfeMessageType[] messages;
        senderInfo = (Intuit.Services.EFE.SenderInfoType)(context[WorkflowStage.Fifth]);
        if (senderInfo == null)
        {
            throw new ValidationException(Resources.SenderInfoNull);
        }

        tokenId = (long)context[WorkflowStage.Fourth];
        IEfeFilerService filerService = EfeFilerServiceProvider.GetInstance().GetFilerService();

        Instrumentation.WriteLine(Resources.SubmitManageComponentLog, Resources.SubmitManageComponentLogEntry);
        Timer submitTimer = new Timer();
        submitTimer.Start();
        messages = filerService.sync(senderInfo, tokenId);
        submitTimer.Stop();
        Instrumentation.WriteLine(Resources.SubmitManageComponentLog,
                                  Resources.SubmitManageComponentLogExit,
                                  submitTimer.TotalMilliseconds);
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
