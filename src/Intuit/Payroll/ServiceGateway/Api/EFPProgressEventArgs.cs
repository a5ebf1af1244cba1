/*
 * Declares parameterless delegate types that return status message arrays, SOAP exceptions or
 * string arrays. It also declares the event data class, which carries a progress value, a message
 * and a completion flag.
 */
using System;
using System.Runtime.InteropServices;
using System.Web.Services.Protocols;
using Intuit.Services.EFE;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// Answers that a caller scripts into the built-in mock service through the EFPEventMediator.
    /// </summary>
    public delegate StatusMessageType[] GetRequestedResponse();
    /// <summary>
    /// These two delegate types share one signature but are distinct types, so a method group
    /// converts to either, while a variable of one cannot be assigned to the other.
    /// </summary>
    public delegate SoapException GetRequestedSoapException();
    public delegate SoapException GetRequestedFault();
    public delegate string[] GetListAgencies();
    public delegate string[] GetListFormTypes();

    /// <summary>
    /// The data of a GatewayProgress event.
    /// </summary>
    [ComVisible(false)]
    public sealed class EFPProgressEventArgs : EventArgs
    {
        private int progressField;
        private string messageField;
        private bool completeField;

        /// <summary>
        /// Complete is not set here, so it starts false and only its setter changes it; Progress
        /// and Message are fixed at construction.
        /// </summary>
        public EFPProgressEventArgs(int progress, string message)
        {
            this.progressField = progress;
            this.messageField = message;
        }

        public int Progress {
            get { return this.progressField; }
        }

        public string Message {
            get { return this.messageField; }
        }

        public bool Complete {
            get { return this.completeField; }
            set { this.completeField = value; }
        }
    }
}
