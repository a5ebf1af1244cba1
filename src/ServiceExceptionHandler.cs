/*
 * Acts as an IErrorHandler that never asks for a retry. ShouldRetry logs the message and stack
 * trace, then turns transport and SOAP failures into the gateway's own exception types and throws
 * them. It returns false only for an existing GatewayException or a SoapException with no Detail.
 * The state capture and restore hooks keep nothing.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Net;

using Intuit.Payroll.ServiceGateway;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;


class ServiceExceptionHandler : IErrorHandler
{

    public ServiceExceptionHandler()
    {
    }

    /// <summary>
    /// Empty: this handler keeps no state between attempts.
    /// </summary>
    public void CaptureState(System.Collections.Hashtable context, System.Collections.Hashtable results)
    {
    }

    public void RestoreState(System.Collections.Hashtable context, System.Collections.Hashtable results)
    {

    }

    /// <summary>
    /// Returns false or throws; it never returns true.
    /// </summary>
    public bool ShouldRetry(Exception exception)
    {
        Instrumentation.WriteLine(exception.Message, WebApi.STREAM);
        Instrumentation.WriteLine(exception.StackTrace, WebApi.STREAM);

        // SoapHeaderException derives from SoapException, so it must be tested first or the
        // SoapException branch would catch it.
        if (exception is SoapHeaderException)
        {
            throw new ServiceException(exception.Message, EFPErrorType.ServerFault);
        }
        else if (exception is SoapException)
        {
            this.HandleSoapException((SoapException)exception);
        }
        else if (exception is WebException)
        {
            this.HandleWebException((WebException)exception);
        }
        else if (!(exception is GatewayException))
        {
            throw new GatewayException(exception.Message, EFPErrorType.Unhandled);
        }

        return false;
    }

    /// <summary>
    /// Always throws. Each WebExceptionStatus maps to one error kind: connection-level failures
    /// become Network, timeouts and protocol errors become ServerFault, and TLS trust failures
    /// become SSL.
    /// </summary>
    protected void HandleWebException(WebException webException)
    {

        switch (webException.Status)
        {
            case WebExceptionStatus.NameResolutionFailure:
            case WebExceptionStatus.ConnectFailure:
            case WebExceptionStatus.ReceiveFailure:
            case WebExceptionStatus.SendFailure:
            case WebExceptionStatus.RequestCanceled:
            case WebExceptionStatus.ConnectionClosed:
            case WebExceptionStatus.KeepAliveFailure:
            case WebExceptionStatus.Pending:
            case WebExceptionStatus.ProxyNameResolutionFailure:
            case WebExceptionStatus.MessageLengthLimitExceeded:
                throw new NetworkException(webException.Message, EFPErrorType.Network);

            case WebExceptionStatus.Timeout:
            case WebExceptionStatus.ProtocolError:
            case WebExceptionStatus.ServerProtocolViolation:

                throw new ServiceException(webException.Message, EFPErrorType.ServerFault);

            case WebExceptionStatus.TrustFailure:
            case WebExceptionStatus.SecureChannelFailure:
                throw new SecurityException(webException.Message, EFPErrorType.SSL);

            // PipelineFailure, UnknownError and any status not listed above become a
            // NetworkException of type Unhandled.
            case WebExceptionStatus.PipelineFailure:
            case WebExceptionStatus.UnknownError:
            default:
                throw new NetworkException(webException.Message, EFPErrorType.Unhandled);
        }
    }

    /// <summary>
    /// Throws the translated exception only when the fault has Detail; without it, the method
    /// returns and ShouldRetry returns false.
    /// </summary>
    protected void HandleSoapException(SoapException soapException)
    {
        if (soapException.Detail != null)
        {
            throw ExceptionTranslator.Translate(soapException);
        }
    }
}
