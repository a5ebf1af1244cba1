/*
 * Shared checks for validators; failures either throw ValidationException or return a flag.
 */
using System;
using Intuit.Payroll.ServiceGateway.Api;

internal class ValidationBase
{
    protected static void RequireDate(DateTime value, string fieldName)
    {
        if (value == DateTime.MinValue)
        {
            throw new ValidationException("The date " + fieldName + " is required.");
        }
    }

    protected static bool IsBlank(string value)
    {
        return value == null || value.Equals(string.Empty);
    }

    protected static bool IsNotANumber(double value)
    {
        // Equals, unlike ==, treats NaN as equal to NaN, so this returns true for NaN.
        return value.Equals(double.NaN);
    }
}
