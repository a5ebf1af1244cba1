internal partial class ExceptionTranslator
{
    // The local names of the first detail element of the service's SOAP faults.
    internal const string ErrorSecurityLimit = "SecurityLimit";
    internal const string ErrorSecurityAuthorization = "SecurityAuthorization";
    internal const string ErrorGeneral = "General";
    internal const string ErrorInvalidToken = "InvalidToken";
    internal const string ErrorInvalidRoutingTransitNumber = "InvalidRoutingTransitNumber";
    internal const string ErrorGenericValidation = "GenericValidation";
}
