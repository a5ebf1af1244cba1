/*
 * Checks a payment in a fixed order: settlement date, agency code, bank account with its account
 * and routing numbers, transaction ID, then payment information and its total. Each explicit check
 * throws a ValidationException with a decoded message, so the first failure ends validation and
 * later fields are not examined.
 */
using Intuit.Payroll.ServiceGateway.Api;

internal class PaymentValidator : ValidationBase
{
    public static void ValidatePayment(IEFPPayment payment)
    {
        if (payment == null)
        {
            throw new ValidationException(Module.DecodeString("cc710", 16));
        }
        ValidationBase.RequireDate(payment.SettlementDate, Module.DecodeString("cc712", 16));
        if (ValidationBase.IsBlank(payment.AgencyCode))
        {
            throw new ValidationException(Module.DecodeString("cc734", 16));
        }
        // BankAccount is null-checked first so the next two checks can read its fields without a
        // NullReferenceException.
        if (payment.BankAccount == null)
        {
            throw new ValidationException(Module.DecodeString("cc820", 16));
        }
        if (ValidationBase.IsBlank(payment.BankAccount.AccountNumber))
        {
            throw new ValidationException(Module.DecodeString("cc842", 16));
        }
        if (ValidationBase.IsBlank(payment.BankAccount.RoutingTransitNumber))
        {
            throw new ValidationException(Module.DecodeString("cc866", 16));
        }
        if (ValidationBase.IsBlank(payment.TransactionId))
        {
            throw new ValidationException(Module.DecodeString("cc756", 16));
        }
        // PaymentInformation is likewise null-checked before its total is tested.
        if (payment.PaymentInformation == null)
        {
            throw new ValidationException(Module.DecodeString("cc778", 16));
        }
        if (ValidationBase.IsNotANumber(payment.PaymentInformation.PaymentAmountTotal))
        {
            throw new ValidationException(Module.DecodeString("cc798", 16));
        }
    }
}
