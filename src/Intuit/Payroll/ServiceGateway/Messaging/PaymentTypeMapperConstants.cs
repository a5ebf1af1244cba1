/*
 * Supplies PaymentTypeMapper with fixed strings: service and engine-version defaults, an
 * error-message prefix ending in a colon and space, and keys for resource-table lookups.
 */
namespace Intuit.Payroll.ServiceGateway.Messaging
{
    public partial class PaymentTypeMapper
    {
        private const string SERVICENAME = "EFP";
        private const string DEFAULTENGINEVERSION = "1.0";
        private const string FREQUENCY_NOT_YET_SUPPORTED = "The payment frequency is not yet supported: ";

        // keys into the resource table
        private const string DEFAULTFORMSETVERSION = "DEFAULTFORMSETVERSION";
        private const string PHONE_NUMBER_VALIDATOR = "PHONE_NUMBER_VALIDATOR";
    }
}
