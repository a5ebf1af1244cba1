/*
 * Checks an enrollment's required fields in order and throws ValidationException naming the first
 * missing one. Payload is only checked for null, while the three string ids are rejected when null
 * or empty; whitespace passes.
 */
using Intuit.Payroll.ServiceGateway.Api;

internal class EnrollmentValidator : ValidationBase
{
    public static void Validate(IEFPEnrollment enrollment)
    {
        if (enrollment == null)
        {
            throw new ValidationException("The enrollment is missing.");
        }

        if (enrollment.Payload == null)
        {
            throw new ValidationException("The enrollment payload is missing.");
        }

        if (IsBlank(enrollment.AgencyCode))
        {
            throw new ValidationException("The enrollment agency code is missing.");
        }

        if (IsBlank(enrollment.EnrollmentGroupId))
        {
            throw new ValidationException("The enrollment group id is missing.");
        }

        if (IsBlank(enrollment.TransactionId))
        {
            throw new ValidationException("The enrollment transaction id is missing.");
        }
    }
}
