using System;
using System.Collections;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// A step of a gateway workflow: captures its part of the state on the way in, restores it on the way out.
    /// </summary>
    public interface IErrorHandler
    {
        void CaptureState(Hashtable context, Hashtable results);
        void RestoreState(Hashtable context, Hashtable results);
        bool ShouldRetry(Exception error);
    }

    /// <summary>
    /// Turns an enrollment transaction into the service's enrollment filing, when it knows the enrollment group.
    /// </summary>
    public interface IEnrollmentTypeResolver
    {
        bool TryGetEnrollmentType(IEFPEnrollmentTransaction enrollmentTransaction, out Intuit.Services.EFE.EnrollmentType enrollmentType);
    }

    /// <summary>
    /// Base of the gateway's workflow components.
    /// </summary>
    public abstract class GatewayComponent
    {
        protected abstract void ExecuteTransaction();
    }

    /// <summary>
    /// The keys under which the workflow steps keep their state.
    /// </summary>
    public enum WorkflowStage
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth
    }

    [Flags]
    public enum WorkflowConfigFlags
    {
        None = 0
    }
}
