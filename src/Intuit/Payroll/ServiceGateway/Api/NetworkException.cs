using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    #region NetworkException implementation
    [ComVisible(false)]
    public class NetworkException : GatewayException
    {
        #if !INSIDE_GATEWAY
        /// <summary>
        /// Constructor for NetworkException
        /// </summary>
        public NetworkException() { }

        /// <summary>
        /// Constructor for NetworkException - wth specified message
        /// </summary>
        /// <param name="message">Message to display</param>
        public NetworkException( string message ) : base( message ) {}
        
        public NetworkException( string message, EFPErrorType errorType ) : base( message , errorType )
        {
        }

        /// <summary>
        /// Constructor for NetworkException - with specified message and underlying exception
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="inner">Underlying exception</param>
        public NetworkException(string message, Exception inner) : base( message, inner ) {}
        #endif
    }
    #endregion
}
