/*
 * Runs each public call as a fresh chain of five handlers. The request goes into a new Hashtable
 * under WorkflowStage.Second, the chain runs over that table, and the responses it gathered are
 * returned. Nothing is kept between calls, since every call builds its own chain and table.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public interface IEFPService
    {
        IEFPTransactionResponseList SubmitTransaction(IEFPTransactionRequest request);
        IEFPTransactionResponseList Synchronize(IEFPSynchronizeRequest request);
    }

    /// <summary>
    /// Runs a request through the gateway's handlers and returns the service's responses.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPService : IEFPService
    {
        /// <summary>
        /// The two chains share only ServiceExceptionHandler, which sits third in both; the other
        /// four handlers differ per call.
        /// </summary>
        public IEFPTransactionResponseList SubmitTransaction(IEFPTransactionRequest request)
        {
            TransactionListHandler workflow = new TransactionListHandler();
            workflow.AddHandler(new TransactionRequestPreparer());
            workflow.AddHandler(new TransactionRouter());
            workflow.AddHandler(new ServiceExceptionHandler());
            workflow.AddHandler(new RequestProcessor());
            workflow.AddHandler(new FilingSubmitHandler());
            return Run(workflow, request);
        }

        public IEFPTransactionResponseList Synchronize(IEFPSynchronizeRequest request)
        {
            TransactionListHandler workflow = new TransactionListHandler();
            workflow.AddHandler(new SyncRequestPreparer());
            workflow.AddHandler(new SyncCredentialsValidator());
            workflow.AddHandler(new ServiceExceptionHandler());
            workflow.AddHandler(new ResponseProcessor());
            workflow.AddHandler(new SyncHandler());
            return Run(workflow, request);
        }

        /// <summary>
        /// The request is typed as object so both request kinds fit; handlers have to look it up
        /// under WorkflowStage.Second.
        /// </summary>
        private static IEFPTransactionResponseList Run(TransactionListHandler workflow, object request)
        {
            Hashtable state = new Hashtable();
            state.Add(WorkflowStage.Second, request);
            workflow.RunHandlers(state);
            return workflow.GetTransactionResponses();
        }
    }
}
