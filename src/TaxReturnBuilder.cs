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
    private static GregorianCalendar calendar = new GregorianCalendar();

    public static TaxReturnType ToTaxReturn(IEFPFilingTransaction transaction)
    {
        TaxReturnType efpTaxReturn = BuildFilingTaxReturn(transaction);

        return efpTaxReturn;
    }


    public static TaxReturnType ToTaxReturn(IEFPW2WarehousingTransaction transaction)
    {
        TaxReturnType retTaxReturnType = BuildW2TaxReturn(transaction);
        return retTaxReturnType;
    }

    private static TaxReturnType BuildW2TaxReturn(IEFPW2WarehousingTransaction transaction)
    {
        TaxReturnType evtcls1 = new TaxReturnType();

        ExtendedAttributeType[] extAttr = new ExtendedAttributeType[] { new ExtendedAttributeType() };
        extAttr[0].name = "EFE_USERNAME";
        extAttr[0].value = "EFE_TEST";

        evtcls1.extAttr = extAttr;

        AgencyType agn = new AgencyType();
        agn.name = "EFE_TEST";
        agn.creds = new CredentialsType();
        agn.creds.credId = transaction.TransactionHeader.AgencyCredentials.UserID;
        agn.creds.password = transaction.TransactionHeader.AgencyCredentials.Password;
        agn.creds.pin = transaction.TransactionHeader.AgencyCredentials.PIN;
        evtcls1.agency = agn;

        evtcls1.formType = "EFE_TEST";

        evtcls1.formset = BuildFormset(transaction.Filing);

        evtcls1.requestsEmailNotification = transaction.TransactionHeader.RequestsEmailNotification;
        evtcls1.clientFilingId = transaction.Filing.TransactionId + "_W2W";

        PeriodType period = new PeriodType();
        period.year = transaction.Filing.FilingPeriodEnd.Year;
        period.ItemElementName = ItemChoiceType.month;
        period.Item = 1;

        evtcls1.period = period;

        evtcls1.Item = transaction.Filing.Form;


        return evtcls1;
    }

    private static TaxReturnType BuildFilingTaxReturn(IEFPFilingTransaction transaction)
    {
        TaxReturnType evtcls1 = new TaxReturnType();

        AgencyType agn = new AgencyType();
        agn.name = transaction.Filing.AgencyCode;
        agn.creds = new CredentialsType();
        agn.creds.credId = transaction.TransactionHeader.AgencyCredentials.UserID;
        agn.creds.password = transaction.TransactionHeader.AgencyCredentials.Password;
        agn.creds.pin = transaction.TransactionHeader.AgencyCredentials.PIN;
        evtcls1.agency = agn;

        evtcls1.formType = transaction.Filing.FormTemplateId;

        evtcls1.formset = BuildFormset(transaction.Filing);

        evtcls1.requestsEmailNotification = transaction.TransactionHeader.RequestsEmailNotification;
        evtcls1.clientFilingId = transaction.Filing.TransactionId;

        evtcls1.period = BuildPeriod(transaction.Filing);

        evtcls1.Item = transaction.Filing.Form;


        return evtcls1;
    }

    private static FormsetType BuildFormset(IEFPFiling filing)
    {
        FormsetType evtcls5 = new FormsetType();
        evtcls5.engineVersion = filing.EngineVersion;
        evtcls5.formsetId = filing.FormSetId;
        evtcls5.version = filing.FormSetVersion;
        return evtcls5;
    }

    private static PeriodType BuildPeriod(IEFPFiling filing)
    {
        PeriodType evtcls5 = new PeriodType();

        evtcls5.year = filing.FilingPeriodEnd.Year;

        string fId = filing.FrequencyId;
        if (fId != null)
        {
            if (fId == WebApi.FREQID_QTR)
            {
                evtcls5.ItemElementName = ItemChoiceType.quarter;
                evtcls5.Item = GetQuarter(filing.FilingPeriodEnd);
                return evtcls5;
            }
            if (fId == WebApi.FREQID_SMA)
            {
                evtcls5.ItemElementName = ItemChoiceType.month;
                evtcls5.Item = 1;
                return evtcls5;
            }
            if (fId == WebApi.FREQID_SEMI_MONTHLY)
            {
                evtcls5.ItemElementName = ItemChoiceType.month;
                evtcls5.Item = filing.FilingPeriodEnd.Month;
                return evtcls5;
            }

            if (fId == WebApi.FREQID_WEEKLY || fId == WebApi.FREQID_ANNUAL)
            {
                evtcls5.ItemElementName = ItemChoiceType.week;
                evtcls5.Item = calendar.GetWeekOfYear(filing.FilingPeriodEnd, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                return evtcls5;
            }

        }

        throw new GatewayException(WebApi.PERIOD_INVALID + filing.FrequencyId);
    }

    private static int GetQuarter(DateTime date)
    {
        int i = date.Month;
#pragma warning disable
        if (3 >= i)
        {
            return 1;
        }
        else if (6 >= i)
        {
            return 2;
        }
        else if (9 >= i)
        {
            return 3;
        }
        else
        {
            return 4;
        }
#pragma warning restore
    }



}
