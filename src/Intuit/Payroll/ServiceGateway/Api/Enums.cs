using System;

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// The kinds of failure that a GatewayException reports.
    /// </summary>
    public enum EFPErrorType
    {
        Unhandled,
        Validation,
        InvalidEmail,
        MissingEIN,
        MissingLegalName,
        DuplicateFiling,
        InvalidToken,
        InvalidRTN,
        Network,
        ServerFault,
        SSL,
        SecurityLimit,
        SecurityAuthorization
    }

    /// <summary>
    /// The kind of transaction that a response belongs to.
    /// </summary>
    public enum TransactionType
    {
        Payment,
        Enrollment,
        Filing,
        PaymentAndFiling,
        W2Warehouse,
        Unknown
    }

    /// <summary>
    /// Whom a response message is meant for.
    /// </summary>
    public enum MessageScope
    {
        CLIENT_APP,
        ALL,
        FILING
    }

    /// <summary>
    /// The kinds of state account number that a payment carries.
    /// </summary>
    public enum StateAccountTypes
    {
        WithholdingAccountNo,
        UIAccountNo,
        StateControlNo,
        EFileAccountNo,
        EFTAccountNo,
        StateAccountID,
        StateRegistrationNo,
        CentralRegistrationNumber
    }

    /// <summary>
    /// Payment frequency codes.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class CodeNames
    {
        public const string FREQUENCY_CODE_ANNUALLY = "ANNUALLY";
        public const string FREQUENCY_CODE_MONTHLY_3RDBANKING = "MONTHLY_3RDBANKING";
        public const string FREQUENCY_CODE_MONTHLY = "MONTHLY";
        public const string FREQUENCY_CODE_QUARTERLY = "QUARTERLY";
        public const string FREQUENCY_CODE_SEMIMONTHLY = "SEMIMONTHLY";
        public const string FREQUENCY_CODE_WEEKLY = "WEEKLY";
        public const string FREQUENCY_CODE_OCCASIONAL = "OCCASIONAL";
        public const string FREQUENCY_CODE_ONCE = "ONCE";
    }

    /// <summary>
    /// Enrollment group ids.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class EnrollmentTypes
    {
        public const string NEW = "NEW";
    }
}
