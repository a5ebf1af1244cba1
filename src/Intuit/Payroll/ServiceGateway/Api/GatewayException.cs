using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Intuit.Payroll.ServiceGateway.Api
{
    #region GatewayException implementation
    /// <summary>
    /// GatewayException is the base exception of all other exceptions in the solution.
    /// </summary>
    [ComVisible(false)]
    public class GatewayException : System.ApplicationException, ISerializable
    {
        protected EFPErrorType    errorTypeField;
        public    EFPErrorType    ErrorType
        {
            get
            {
                return errorTypeField;
            }
            set
            {
                errorTypeField = value;
            }
        }

        private     string  m_userProblemMessage      = string.Empty;
        private     string  m_userSolutionMessage     = string.Empty;
        private     string  m_errorCode               = string.Empty;

        /// <summary>
        /// Indicates whether this GatewayException type has any problem or solution messages.
        /// </summary>
        public bool HasProblemSolutionMessages
        {
            get
            {
                try
                {
                    return ( !string.IsNullOrEmpty(this.m_userProblemMessage) ||
                             !string.IsNullOrEmpty(this.m_userSolutionMessage) );
                }
                catch (NullReferenceException) 
                {
                    return false;
                }
            }
        }

        #region constructors with overloading
        #if !INSIDE_GATEWAY
        /// <summary>
        /// Constructor for GatewayException
        /// </summary>
        public GatewayException() { }

        /// <summary>
        /// Constructor for GatewayException - wth specified message
        /// </summary>
        /// <param name="message">Message to display</param>
        public GatewayException(string message) : base(message) {}

        /// <summary>
        /// Constructor for GatewayException - with specified message and EFP error type
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="errorType">EFP error type as defined by EFPErrorType</param>
        public GatewayException(string message, EFPErrorType errorType) : base(message) 
        {
            errorTypeField = errorType;
        }

        /// <summary>
        /// Constructor for GatewayException - with specified message and underlying exception
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="inner">Underlying exception</param>
        public GatewayException( string message, Exception inner) : base(message, inner) {}

        /// <summary>
        /// Constructor for GatewayException - serialization for remote component use
        /// </summary>
        protected GatewayException( SerializationInfo info, StreamingContext context ) : base( info, context ) {}
        #endif
        #endregion

        #region Problem and solution message properties


        /// <summary>
        /// The UserProblemMessage provides a string containing the problem that was reported by the service when executing the
        /// IEFPService interface method.
        /// </summary>
        /// <remarks>
        /// This property may be used seperate from or in conjunction with the UserSolutionMessage.
        /// <list type="bullet">
	    /// <item>Returns string instance containing the report problem detail.</item>
        /// </list>
        /// </remarks>
        public string UserProblemMessage
        {
            get
            {
                return this.m_userProblemMessage;
            }
            set
            {
                this.m_userProblemMessage = value;
            }
        }

        /// <summary>
        ///  The UserSolutionMessage optionally provides a string containing a proposal for resolving the problem that was reported by the 
        ///  service when executing the IEFPService interface method.
        ///  </summary>
        /// <remarks>
        ///  This property may be used seperate from or in conjunction with the UserProblemMessage.
        ///  <para>These messages may be displayed through an interactive user interface or deferred for display on the client's desktop email
        ///  status report.</para>
        /// </remarks>
        public string UserSolutionMessage
        {
            get
            {
                return this.m_userSolutionMessage;
            }
            set
            {
                this.m_userSolutionMessage = value;
            }
        }

        /// <summary>
        /// The ErrorCode, provides a basic service defined set code of failures classified for quick customer service debugging and
        /// problem resolution.
        /// </summary>
        public string ErrorCode
        {
            get
            {
                return this.m_errorCode;
            }
            set
            {
                this.m_errorCode = value;
            }
        }
        #endregion
    }
    #endregion
}
