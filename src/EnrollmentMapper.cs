/*
 * Maps an enrollment transaction to an EnrollmentType by trying each resolver in order until one
 * succeeds, then decodes that result's payload bytes as UTF-8 and raises the text as an event
 * through a shared mediator.
 */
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
        resolvers = CreateResolverList();
    }

    public EnrollmentType MapEnrollment(IEFPEnrollmentTransaction enrollmentTransaction)
    {
        EnrollmentType type = null;
        for (int i = 0; i < resolvers.Count; i++)
        {
            IEnrollmentTypeResolver resolver = resolvers[i] as IEnrollmentTypeResolver;
            // Entries that are not IEnrollmentTypeResolver are skipped; if none succeeds, the
            // method returns what the last failed call assigned, or null if no call ran.
            if ((resolver != null) && resolver.TryGetEnrollmentType(enrollmentTransaction, out type))
            {
                // Item is cast to byte[], so a payload of any other type throws
                // InvalidCastException.
                NotifyEnrollmentPayload((byte[])type.Item);
                break;
            }
        }
        return type;
    }

    protected static void NotifyEnrollmentPayload(byte[] payload)
    {
        UTF8Encoding encoding = new UTF8Encoding();
        string strPayload = encoding.GetString(payload);
        eventMediator.FireEnrollmentPayloadEvent(strPayload);
    }

    #region Private Methods and Data Members

    private ArrayList resolvers;
    private static EFPEventMediator eventMediator = EFPEventMediator.GetInstance();

    private ArrayList CreateResolverList()
    {
        ArrayList array = new ArrayList();
        array.Add(new EnrollmentConverter());
        return array;
    }
    #endregion

}
