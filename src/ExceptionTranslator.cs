/*
 * Converts a SOAP fault from the service into a GatewayException. Translate picks the exception
 * type and EFPErrorType from the local name of the first element in the fault detail. It then
 * fills the user problem message, solution message and error code through three helpers, which
 * return an empty string instead of throwing when the detail is missing or too shallow. Each step
 * is traced through Instrumentation.
 */
using System.Web.Services.Protocols;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;

internal partial class ExceptionTranslator
{
    public static GatewayException Translate(SoapException soapException)
    {
        GatewayException gatewayException = null;
        Instrumentation.WriteLine("(IP) Soap Fault" );
        
        // The null-conditional access yields null when Detail or its first child is absent. A null
        // switch value matches no case and falls to default, giving a ServiceException with
        // ServerFault.
        string errorCode = soapException.Detail?.FirstChild?.LocalName;
        Instrumentation.WriteLine("(IP) AM Soap Fault" + errorCode);

        // map the error code returned by PaaS to GatewayException
        switch (errorCode)
        {
            // Example: a detail whose first child is <Duplicate><a>x</a><b>y</b></Duplicate> gives
            // a ValidationException with DuplicateFiling, UserSolutionMessage "x" and ErrorCode
            // "y".
            case "Duplicate":
                gatewayException = new ValidationException(soapException.Message, EFPErrorType.DuplicateFiling);
                break;
            case ErrorSecurityLimit:
                gatewayException = new SecurityException(soapException.Message, EFPErrorType.SecurityLimit);
                break;
            case ErrorSecurityAuthorization:
                gatewayException = new SecurityException(soapException.Message, EFPErrorType.SecurityAuthorization);
                break;
            case ErrorGeneral:
                gatewayException = new ServiceException(soapException.Message, EFPErrorType.ServerFault);
                break;
            case ErrorInvalidToken:
                gatewayException = new ValidationException(soapException.Message, EFPErrorType.InvalidToken);
                break;
            case ErrorInvalidRoutingTransitNumber:
                gatewayException = new ValidationException(soapException.Message, EFPErrorType.InvalidRTN);
                break;
            case ErrorGenericValidation:
                gatewayException = new ValidationException(soapException.Message, EFPErrorType.Validation);
                break;
            default:
                gatewayException = new ServiceException(soapException.Message, EFPErrorType.ServerFault);
                break;
        }

        gatewayException.UserProblemMessage = GetErrorProblemMessageFromSoapException(soapException);
        Instrumentation.WriteLine("(IP) AM Soap Fault------------------------------5: " + gatewayException.UserProblemMessage);

        gatewayException.UserSolutionMessage = GetErrorSolutionMessageFromSoapException(soapException); 
        Instrumentation.WriteLine("(IP) AM Soap Fault------------------------------6: " + gatewayException.UserSolutionMessage);

        // This reads the last child of the same element whose first child supplies the solution
        // text, so with a single child both fields get the same text.
        gatewayException.ErrorCode = GetErrorDetailsFromSoapException(soapException);
        Instrumentation.WriteLine("(IP) AM Soap Fault------------------------------7: " + gatewayException.ErrorCode);

        return gatewayException;
    }

    // get the Error Message Details from the SOAP Fault sent by the PaaS Service
    private static string GetErrorSolutionMessageFromSoapException(SoapException soapException)
    {
        // Any exception while walking the detail, such as a NullReferenceException when an element
        // has no children, is swallowed and becomes an empty message.
        try
        {
            return soapException.Detail.FirstChild.FirstChild.InnerText;
        }
        catch
        {
            return string.Empty;
        }
    }

    // get the Error Message Text from the SOAP Fault sent by the PaaS Service
    private static string GetErrorProblemMessageFromSoapException(SoapException soapException)
    {
        string errorMessage;
        try
        {
            errorMessage = soapException.Message;
        }
        catch
        {
            errorMessage = string.Empty;
        }

        return errorMessage;
    }



    // get the Error Details from the SOAP Fault sent by the PaaS Service
    private static string GetErrorDetailsFromSoapException(SoapException soapException)
    {
        string errorCode;
        try
        {
            errorCode = soapException.Detail.FirstChild.LastChild.InnerText;
        }
        catch
        {
            errorCode = string.Empty;
        }

        return errorCode;
    }
}
