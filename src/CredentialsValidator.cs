/*
 * Checks a credentials object before a sync or a filing call and throws a ValidationException on
 * the first problem found. Both public entry points reject null, then run the same blank checks on
 * service key, subscription key, sender id and legal name, in that order. The sync path also
 * checks the sender email against three patterns loaded from resources. Each failing check carries
 * its own resource message, and some also carry an error type.
 */
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Payroll.ServiceGateway.Util;
using Intuit.Services.EFE;

internal class CredentialsValidator : ValidationBase
{
    private static string individualEmailRegex;
    private static string singleBlockEmailRegex;
    private static string multipleBlockEmailRegex;

    /// <summary>
    /// Runs once, before the type is first used, so the three patterns are read from resources a
    /// single time and shared by every later call.
    /// </summary>
    static CredentialsValidator()
    {
        individualEmailRegex = ResourceHelper.GetString(Resources.IndividualEmailRegex);
        singleBlockEmailRegex = ResourceHelper.GetString(Resources.SingleBlockEmailRegex);
        multipleBlockEmailRegex = ResourceHelper.GetString(Resources.MultipleBlockEmailRegex);
    }

    public static void ValidateForSync(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials)
    {
        if (credentials == null)
        {
            throw new ValidationException(Resources.ServiceCredentialsNull);
        }

        // Checks stop at the first failure, so a caller sees only one error even when several
        // fields are blank.
        ValidateServiceKey(credentials);
        ValidateSubscriptionKey(credentials);
        ValidateSenderId(credentials);
        ValidateLegalName(credentials);
        ValidateSenderEmail(credentials);
    }


    /// <summary>
    /// Runs the same checks as the sync path except the sender email, so a filing passes with a
    /// blank or malformed email.
    /// </summary>
    public static void ValidateForFiling(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials)
    {
        if (credentials == null)
        {
            throw new ValidationException(Resources.ServiceCredentialsNull);
        }

        ValidateServiceKey(credentials);
        ValidateSubscriptionKey(credentials);
        ValidateSenderId(credentials);
        ValidateLegalName(credentials);
    }

    private static void ValidateSenderEmail(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials)
    {
        if (ValidationBase.IsBlank(credentials.SenderEmail) == true)
        {
            throw new ValidationException(Resources.SenderEmailMissing, EFPErrorType.InvalidEmail);
        }
        // An address passes if any one of the three patterns matches, and fails only when all
        // three reject it. For example, a value that matches just the third pattern is accepted.
        if (System.Text.RegularExpressions.Regex.IsMatch(credentials.SenderEmail, individualEmailRegex) == false && System.Text.RegularExpressions.Regex.IsMatch(credentials.SenderEmail, singleBlockEmailRegex) == false && System.Text.RegularExpressions.Regex.IsMatch(credentials.SenderEmail, multipleBlockEmailRegex) == false)
        {
            throw new ValidationException(Resources.SenderEmailInvalid, EFPErrorType.InvalidEmail);
        }
    }

    private static void ValidateServiceKey(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials)
    {
        if (ValidationBase.IsBlank(credentials.ServiceKey))
        {
            throw new ValidationException(Resources.ServiceKeyMissing);
        }
    }

    private static void ValidateSubscriptionKey(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials)
    {
        if (ValidationBase.IsBlank(credentials.SubscriptionKey))
        {
            throw new ValidationException(Resources.SubscriptionKeyMissing);
        }
    }

    private static void ValidateSenderId(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials)
    {
        if (ValidationBase.IsBlank(credentials.SenderId))
        {
            throw new ValidationException(Resources.SenderIdMissing, EFPErrorType.MissingEIN);
        }
    }

    private static void ValidateLegalName(Intuit.Payroll.ServiceGateway.Api.IEFPServiceCredentials credentials)
    {
        if (ValidationBase.IsBlank(credentials.LegalName))
        {
            throw new ValidationException(Resources.LegalNameMissing, EFPErrorType.MissingLegalName);
        }
    }
}
