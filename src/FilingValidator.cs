/*
 * Checks a filing before it is mapped for submission and throws ValidationException at the first
 * missing part. The filing and its Form must be non-null, the period start and end go through the
 * base date check, and seven string fields must not be blank. Every throw here carries the same
 * message, so the caller learns that the filing is invalid but not which field failed.
 */
using System.Xml.Serialization;
using Intuit.Payroll.ServiceGateway;
using Intuit.Payroll.ServiceGateway.Api;



/// <summary>
/// Checks that a filing carries every field required for submission
/// </summary>
class FilingValidator : ValidationBase
{
    public static void ValidateFiling(IEFPFiling filing)
    {

        // Built once and reused by every check, so no failure names its field.
        string message = WebApi.INVALID_ENTITY + WebApi.EFP_FILING;

        if (filing != null)
        {
            if (filing.Form == null)
            {
                throw new ValidationException(message);
            }

            // The start date is checked before the end date; both use the base helper and the
            // shared message.
            ValidationBase.RequireDate(filing.FilingPeriodStart, message);
            ValidationBase.RequireDate(filing.FilingPeriodEnd, message);

            if (ValidationBase.IsBlank(filing.AgencyCode))
            {
                throw new ValidationException(message);
            }

            if (ValidationBase.IsBlank(filing.EngineVersion))
            {
                throw new ValidationException(message);
            }

            if (ValidationBase.IsBlank(filing.FormSetId))
            {
                throw new ValidationException(message);
            }

            if (ValidationBase.IsBlank(filing.FormSetVersion))
            {
                throw new ValidationException(message);
            }

            if (ValidationBase.IsBlank(filing.FormTemplateId))
            {
                throw new ValidationException(message);
            }

            if (ValidationBase.IsBlank(filing.FrequencyId))
            {
                throw new ValidationException(message);
            }

            if (ValidationBase.IsBlank(filing.TransactionId))
            {
                throw new ValidationException(message);
            }

            // Reached only when every check has passed; a null filing skips the block and throws
            // below.
            return;
        }

        throw new ValidationException(message);
    }
}
