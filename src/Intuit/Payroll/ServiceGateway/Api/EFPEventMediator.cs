using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// Defines an EventHandler delegate to handle the GatewayProgress Event.
    /// </summary>
    /// <param name="args">class instance containing the event parameter data to be handled.</param>
    public delegate void GatewayProgressEvent( EFPProgressEventArgs args );

    /// <summary>
    /// Defines an EventHandler delegate to handle the OutboundSOAPEvent fired.
    /// </summary>
    /// <param name="payload">string instance representing the outbound soap payload.</param>
    public delegate void OutboundSOAPEvent( string payload );

    /// <summary>
    /// Defines an EventHandler delegate to handle the InboundSOAPEvent fired.
    /// </summary>
    /// <param name="payload">string instance representing the inbound soap payload.</param>
    public delegate void InboundSOAPEvent( string payload );

    /// <summary>
    /// Defines an EventHandler delegate to handle the PaymentPayloadEvent fired.
    /// </summary>
    /// <param name="payload">string instance representing the EFPPayment soap payload serialized from the EFPPayment instance.</param>
    public delegate void PaymentPayloadEvent( string payload );

    /// <summary>
    /// Defines an EventHandler delegate to handle the EnrollmentPayloadEvent fired.
    /// </summary>
    /// <param name="payload">string instance representing the EnrollmentRequest soap payload.</param>
    public delegate void EnrollmentPayloadEvent( string payload );


    [ComVisible(false)]
    public sealed class EFPEventMediator
    {
        #region Singleton pattern implementation.
        /// <summary>
        /// The singleton instance of the <see cref="EFPEventMediator"/> class.
        /// </summary>
        private static readonly EFPEventMediator instance = new EFPEventMediator();
        #endregion

        #region Constructors
        /// <summary>
        /// Private class constructor so the class can't be instantiated outside.
        /// </summary>
        /// <remarks>
        /// The old constructor gets rid of generation of the public default constructor
        /// because of the marked visibility private modifier.
        /// </remarks>
        private EFPEventMediator()
        {
        }
        /// <summary>
        /// Returns the singleton instance of the <see cref="EFPEventMediator"/> class.
        /// </summary>
        /// <returns> <see cref="EFPEventMediator"/> instance.</returns>
        public static EFPEventMediator GetInstance()
        {
            return instance;
        }
        #endregion

        #region Explicit event signatures for IDispatch implementor.
        public event GatewayProgressEvent GatewayProgress;

        public event OutboundSOAPEvent OutboundSOAP;

        public event InboundSOAPEvent InboundSOAP;

        public event PaymentPayloadEvent PaymentPayload;

        public event EnrollmentPayloadEvent EnrollmentPayload;
        #endregion

        #region Service collateral for COM interop
        public GetRequestedResponse RequestedResponse = null;
        public GetRequestedFault RequestedFault = null;
        public GetRequestedSoapException RequestedSoapException = null;
        public GetListAgencies ListAgencies = null;
        public GetListFormTypes ListFormTypes = null;
        #endregion

        #region Event Firing methods.
        static bool m_verbose = Util.Instrumentation.gatewaySwitch.TraceVerbose;
        /// <summary>
        /// Fires the OutboundSOAP payload to subscribers.
        /// </summary>
        /// <param name="payload">string instance to be handled.</param>
        public void FireOutboundSOAPEvent( string payload )
        {
            if (m_verbose)
            {
                Util.Instrumentation.WriteLine(payload, "FireOutboundSOAPEvent: Writing the streamed SOAP data...");
            }

            try
            {
                if (OutboundSOAP != null)
                {
                    OutboundSOAP(payload);
                }
            }
            catch (System.Exception)
            {
                // do nothing.
            }
        }

        /// <summary>
        /// Fires the InboundSOAP response payload to subscribers.
        /// </summary>
        /// <param name="payload">string instance to be handled.</param>
        public void FireInboundSOAPEvent( string payload )
        {
            if (m_verbose)
            {
                Util.Instrumentation.WriteLine(payload, "FireInboundSOAPEvent: Writing the streamed SOAP data...");
            }

            try
            {
                if (InboundSOAP != null)
                {
                    InboundSOAP(payload);
                }
            }
            catch (System.Exception)
            {
                // do nothing.
            }
        }

        /// <summary>
        /// Fires the EFPPayment XML soap payload, normalized by the EFPPayment container, to subscribers.
        /// </summary>
        /// <param name="payload">string instance to be handled.</param>
        public void FirePaymentPayloadEvent( string payload )
        {
            try
            {
                if (PaymentPayload != null)
                {
                    PaymentPayload(payload);
                }
            }
            catch (System.Exception)
            {
                // do nothing.
            }
        }
        
        /// <summary>
        /// Fires the EnrollmentRequest XML soap payload, normalized by the EnrollmentRequest container, to subscribers.
        /// </summary>
        /// <param name="payload">string instance to be handled.</param>
        public void FireEnrollmentPayloadEvent( string payload )
        {
            try
            {
                if (EnrollmentPayload != null)
                {
                    EnrollmentPayload(payload);
                }
            }
            catch (System.Exception)
            {
                // do nothing.
            }
        }

        /// <summary>
        /// Fires the EFPGatewayProgress event to subscribers.
        /// The EFP provided EFPService classes and defaulted applications will listen for this event.
        /// </summary>
        /// <param name="args">class instance containing the event parameter data to be handled.</param>
        public void FireGatewayProgressEvent( EFPProgressEventArgs args )
        {
            try
            {
                if (GatewayProgress != null)
                {
                    GatewayProgress(args);
                }
            }
            catch (System.Exception)
            {
                // do nothing.
            }
        }
        #endregion
    }
}
