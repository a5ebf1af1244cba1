using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Intuit.Payroll.ServiceGateway.Api
{
    #region ValidationException implementation
    [ComVisible(false)]
    public class ValidationException : GatewayException
    {
        #if !INSIDE_GATEWAY
        /// <summary>
        /// Constructor for ValidationException
        /// </summary>
        public ValidationException() { }
 
        /// <summary>
        /// Constructor for ValidationException - wth specified message
        /// </summary>
        /// <param name="message">Message to display</param>
        public ValidationException( string message ) : base( message ) {}

        public ValidationException( string message, EFPErrorType errorType ) : base( message , errorType )
        {
        }


        /// <summary>
        /// Constructor for ValidationException - with specified message and underlying exception
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="inner">Underlying exception</param>
        public ValidationException(string message, Exception inner) : base( message, inner ) {}

        /// <summary>
        /// Constructor for ValidationException - serialization for remote component use
        /// </summary>
        protected ValidationException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
        #endif
    }
    #endregion
}
