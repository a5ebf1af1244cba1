using System.Collections;
using System.Text;

using Intuit.Services.EFE;
using Intuit.Payroll.ServiceGateway.Api;

/// <summary>
/// This class contains methods to map an enrollment transaction to the Intuit.Services.EFE.EnrollmentType object
/// </summary>
internal class EnrollmentMapper
{
    public EnrollmentMapper()
    {
        AVList = CreateResolverList();
    }

    public EnrollmentType MapEnrollment(IEFPEnrollmentTransaction enrollmentTransaction)
    {
        int num;
        EnrollmentType type = null;
        for (num = 0; num < AVList.Count; num++)
        {
            IEnrollmentTypeResolver resolver = AVList[num] as IEnrollmentTypeResolver;
            if ((resolver != null) && resolver.TryGetEnrollmentType(enrollmentTransaction, out type))
            {
                NotifyEnrollmentPayload((byte[])((BaseFilingType)type).Item);
                break;
            }
        }
        return type;
    }

    protected static void NotifyEnrollmentPayload(byte[] payload)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        string strPayload = encoding.GetString(payload);
        AEvent.FireEnrollmentPayloadEvent(strPayload);
    }

    #region Private Methods and Data Members

    private ArrayList AVList;
    private static EFPEventMediator AEvent = EFPEventMediator.GetInstance();

    private ArrayList CreateResolverList()
    {
        ArrayList array = new ArrayList();
        array.Add(new EnrollmentConverter());
        return array;
    }
    #endregion

}
