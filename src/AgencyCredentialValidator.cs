/*
 * Rejects agency credentials that are null or have a blank user ID or PIN, throwing a
 * ValidationException with a decoded message.
 */
using Intuit.Payroll.ServiceGateway.Api;

internal class AgencyCredentialValidator : ValidationBase
{
    public static void ValidateAgencyCredentials(IEFPAgencyCredentials credentials)
    {
        if (credentials == null)
        {
            throw new ValidationException(Module.DecodeString("dc1002", 16));
        }
        // User ID is checked before PIN, so when both are blank only the user ID error is raised.
        ValidateUserId(credentials);
        ValidatePin(credentials);
    }

    private static void ValidatePin(IEFPAgencyCredentials credentials)
    {

        if (ValidationBase.IsBlank(credentials.PIN))
        {
            throw new ValidationException(Module.DecodeString("dc1020", 6));
        }
    }

    private static void ValidateUserId(IEFPAgencyCredentials credentials)
    {

        if (ValidationBase.IsBlank(credentials.UserID))
        {
            throw new ValidationException(Module.DecodeString("dc1000", 2));
        }
    }
}
