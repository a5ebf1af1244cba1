using System;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    #region ServiceException implementation
    /// <summary>
    /// A fault of the e-filing service.
    /// </summary>
    [ComVisible(false)]
    public class ServiceException : GatewayException
    {
        public ServiceException( string message, EFPErrorType errorType ) : base( message , errorType )
        {
        }
    }
    #endregion

    #region SecurityException implementation
    /// <summary>
    /// A refused authorization, a security limit or a failed secure channel.
    /// </summary>
    [ComVisible(false)]
    public class SecurityException : GatewayException
    {
        public SecurityException( string message, EFPErrorType errorType ) : base( message , errorType )
        {
        }
    }
    #endregion
}
