/*
 * Collects gateway constants: filing frequency ids, messages that end in ": " so a caller can
 * append the offending value, and a trace stream name.
 */
using Intuit.Payroll.ServiceGateway.Api;

namespace Intuit.Payroll.ServiceGateway
{
    /// <summary>
    /// Frequency ids of filings, messages and trace categories of the gateway.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class WebApi
    {
        public const string FREQID_QTR = CodeNames.FREQUENCY_CODE_QUARTERLY;
        /// <summary>
        /// Unlike its neighbours, the semiannual id is a literal rather than a CodeNames value. A
        /// change in CodeNames therefore does not reach it.
        /// </summary>
        public const string FREQID_SMA = "SEMIANNUALLY";
        public const string FREQID_SEMI_MONTHLY = CodeNames.FREQUENCY_CODE_SEMIMONTHLY;
        public const string FREQID_WEEKLY = CodeNames.FREQUENCY_CODE_WEEKLY;
        public const string FREQID_ANNUAL = CodeNames.FREQUENCY_CODE_ANNUALLY;

        /// <summary>
        /// A caller appends to this prefix, for example PERIOD_INVALID followed by the frequency id
        /// that failed.
        /// </summary>
        public const string PERIOD_INVALID = "The filing period cannot be computed for the frequency id: ";
        public const string INVALID_ENTITY = "A required field is missing or invalid: ";
        public const string EFP_FILING = "EFP filing";

        public const string STREAM = "EfpServiceGateway";
    }
}
