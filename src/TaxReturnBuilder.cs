/*
 * Maps filing transactions onto the EFE TaxReturnType message. One ToTaxReturn overload covers
 * regular filings and one covers W2 warehousing; both copy the agency credentials and call
 * BuildFormset. The filing path takes the agency name, form type and client id from the filing and
 * derives the period from its frequency. The W2 path uses fixed literal strings for the extended
 * attribute, agency name and form type, adds "_W2W" to the client id, and fixes the period to
 * month 1. Transaction, header, credentials and filing are dereferenced without null checks, so a
 * missing one throws NullReferenceException.
 */
using System;
using Intuit.Services.EFE;
using Intuit.Payroll.ServiceGateway;
using Intuit.Payroll.ServiceGateway.Api;
using System.Globalization;

/// <summary>
/// Utility class used by the Core to map objects in Api namespace to objects available in the EFE message schema
/// </summary>
class TaxReturnBuilder
{
    private static EFPEventMediator eventMediator = EFPEventMediator.GetInstance();
    /// <summary>
    /// One shared calendar is used for every week-of-year calculation in BuildPeriod.
    /// </summary>
    private static GregorianCalendar calendar = new GregorianCalendar();

    public static TaxReturnType ToTaxReturn(IEFPFilingTransaction transaction)
    {
        return BuildFilingTaxReturn(transaction);
    }


    public static TaxReturnType ToTaxReturn(IEFPW2WarehousingTransaction transaction)
    {
        return BuildW2TaxReturn(transaction);
    }

    private static TaxReturnType BuildW2TaxReturn(IEFPW2WarehousingTransaction transaction)
    {
        TaxReturnType taxReturn = new TaxReturnType();

        // A single-element attribute array with a fixed name and value.
        ExtendedAttributeType[] extAttr = new ExtendedAttributeType[] { new ExtendedAttributeType() };
        extAttr[0].name = "EFE_USERNAME";
        extAttr[0].value = "EFE_TEST";

        taxReturn.extAttr = extAttr;

        AgencyType agency = new AgencyType();
        agency.name = "EFE_TEST";
        agency.creds = new CredentialsType();
        agency.creds.credId = transaction.TransactionHeader.AgencyCredentials.UserID;
        agency.creds.password = transaction.TransactionHeader.AgencyCredentials.Password;
        agency.creds.pin = transaction.TransactionHeader.AgencyCredentials.PIN;
        taxReturn.agency = agency;

        taxReturn.formType = "EFE_TEST";

        taxReturn.formset = BuildFormset(transaction.Filing);

        taxReturn.requestsEmailNotification = transaction.TransactionHeader.RequestsEmailNotification;
        // The suffix makes the W2 client id differ from the regular filing id; for example, "T100"
        // becomes "T100_W2W".
        taxReturn.clientFilingId = transaction.Filing.TransactionId + "_W2W";

        // The W2 period always uses the end date's year with month 1, whatever the filing
        // frequency.
        PeriodType period = new PeriodType();
        period.year = transaction.Filing.FilingPeriodEnd.Year;
        period.ItemElementName = ItemChoiceType.month;
        period.Item = 1;

        taxReturn.period = period;

        // The filing's Form object is assigned as-is, not copied or converted.
        taxReturn.Item = transaction.Filing.Form;


        return taxReturn;
    }

    private static TaxReturnType BuildFilingTaxReturn(IEFPFilingTransaction transaction)
    {
        TaxReturnType taxReturn = new TaxReturnType();

        AgencyType agency = new AgencyType();
        agency.name = transaction.Filing.AgencyCode;
        agency.creds = new CredentialsType();
        agency.creds.credId = transaction.TransactionHeader.AgencyCredentials.UserID;
        agency.creds.password = transaction.TransactionHeader.AgencyCredentials.Password;
        agency.creds.pin = transaction.TransactionHeader.AgencyCredentials.PIN;
        taxReturn.agency = agency;

        taxReturn.formType = transaction.Filing.FormTemplateId;

        taxReturn.formset = BuildFormset(transaction.Filing);

        taxReturn.requestsEmailNotification = transaction.TransactionHeader.RequestsEmailNotification;
        taxReturn.clientFilingId = transaction.Filing.TransactionId;

        // Throws GatewayException when the frequency id is null or not recognised.
        taxReturn.period = BuildPeriod(transaction.Filing);

        taxReturn.Item = transaction.Filing.Form;


        return taxReturn;
    }

    private static FormsetType BuildFormset(IEFPFiling filing)
    {
        FormsetType formset = new FormsetType();
        formset.engineVersion = filing.EngineVersion;
        formset.formsetId = filing.FormSetId;
        formset.version = filing.FormSetVersion;
        return formset;
    }

    /// <summary>
    /// The year always comes from FilingPeriodEnd, and the frequency id picks quarter, month or
    /// week. The comparisons are exact, case-sensitive string matches; a null or unmatched id
    /// throws with the id appended to the message.
    /// </summary>
    private static PeriodType BuildPeriod(IEFPFiling filing)
    {
        PeriodType period = new PeriodType();

        period.year = filing.FilingPeriodEnd.Year;

        string frequencyId = filing.FrequencyId;
        if (frequencyId != null)
        {
            if (frequencyId == WebApi.FREQID_QTR)
            {
                period.ItemElementName = ItemChoiceType.quarter;
                period.Item = GetQuarter(filing.FilingPeriodEnd);
                return period;
            }
            // This frequency always reports month 1, whatever the end date is.
            if (frequencyId == WebApi.FREQID_SMA)
            {
                period.ItemElementName = ItemChoiceType.month;
                period.Item = 1;
                return period;
            }
            // Uses the end date's month; for example, an end date of 15 May gives month 5.
            if (frequencyId == WebApi.FREQID_SEMI_MONTHLY)
            {
                period.ItemElementName = ItemChoiceType.month;
                period.Item = filing.FilingPeriodEnd.Month;
                return period;
            }

            // Weekly and annual filings both report a week number. Under CalendarWeekRule.FirstDay
            // with Sunday as the first day, 1 January is always in week 1, and week 2 starts on
            // the first Sunday after it.
            if (frequencyId == WebApi.FREQID_WEEKLY || frequencyId == WebApi.FREQID_ANNUAL)
            {
                period.ItemElementName = ItemChoiceType.week;
                period.Item = calendar.GetWeekOfYear(filing.FilingPeriodEnd, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                return period;
            }

        }

        throw new GatewayException(WebApi.PERIOD_INVALID + filing.FrequencyId);
    }

    /// <summary>
    /// Maps months 1-3, 4-6, 7-9 and 10-12 to quarters 1 to 4; for example, an end date in August
    /// (month 8) fails the first two tests and returns 3.
    /// </summary>
    private static int GetQuarter(DateTime date)
    {
        int month = date.Month;
        if (3 >= month)
        {
            return 1;
        }
        else if (6 >= month)
        {
            return 2;
        }
        else if (9 >= month)
        {
            return 3;
        }
        else
        {
            return 4;
        }
    }



}
