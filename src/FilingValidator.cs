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

        string str = WebApi.INVALID_ENTITY + WebApi.EFP_FILING;

        if (filing != null)
        {
            if (filing.Form == null)
            {
                throw new ValidationException(str);
            }

            ValidationBase.RequireDate(filing.FilingPeriodStart, str);
            ValidationBase.RequireDate(filing.FilingPeriodEnd, str);

            if (ValidationBase.IsBlank(filing.AgencyCode))
            {
                throw new ValidationException(str);
            }

            if (ValidationBase.IsBlank(filing.EngineVersion))
            {
                throw new ValidationException(str);
            }

            if (ValidationBase.IsBlank(filing.FormSetId))
            {
                throw new ValidationException(str);
            }

            if (ValidationBase.IsBlank(filing.FormSetVersion))
            {
                throw new ValidationException(str);
            }

            if (ValidationBase.IsBlank(filing.FormTemplateId))
            {
                throw new ValidationException(str);
            }

            if (ValidationBase.IsBlank(filing.FrequencyId))
            {
                throw new ValidationException(str);
            }

            if (ValidationBase.IsBlank(filing.TransactionId))
            {
                throw new ValidationException(str);
            }

            return;
        }

        throw new ValidationException(str);
    }
}
