/*
 * Turns a payroll payment transaction, or a payment paired with a filing, into a PaymentType
 * request object with an XML payload in its Item field. Each public entry point first builds an
 * EFPPayment from the transaction through MapEFPPayment, which calls the Get* helpers for amounts,
 * bank instrument, signer, taxpayer and tax payment. It then fills the request fields through
 * MapPaymentType and hands the EFPPayment to PayloadBuilder, which writes Item. Dates are written
 * with the shared DETAILEDDATEFORMAT pattern, and the weekly period number comes from the shared
 * calendar, both set up by the static constructor.
 */
using System;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using Intuit.Payroll.ServiceGateway.Api;
using Intuit.Services.EFE;
using Intuit.Payroll.ServiceGateway.Util;
using System.Globalization;

namespace Intuit.Payroll.ServiceGateway.Messaging
{
    // Summary:
    //     Maps between ServiceGateway API and Efile Payments API
    [ComVisible(false)]
    public partial class PaymentTypeMapper
    {
        #region Static Methods

        /// <summary>
        /// Map ServiceGateway payment to an EFileProxy PaymentType 
        /// </summary>
        /// <param name="payment"></param>
        /// <returns></returns>
        public static PaymentType MapPaymentTransaction(IEFPPaymentTransaction payment)
        {            
            // Map the IEFPPaymentTransaction to an EFPPayment data type
            EFPPayment efpPayment = MapEFPPayment(payment);

            // map the IEFPPaymentTransaction to the payment frontend type
            PaymentType paymentType = MapPaymentType(payment, efpPayment);

            // Create the XML payload and put it in the Item field.
            paymentType.Item = PayloadBuilder.CreatePaymentPayload(efpPayment);

            return paymentType;
        }

        /// <summary>
        /// Map ServiceGateway paymentand filing to an EFileProxy PaymentType 
        /// </summary>
        /// <param name="paymentAndFiling"></param>
        /// <returns></returns>
        public static PaymentType MapPaymentAndFilingTransaction(IEFPPaymentAndFilingTransaction paymentAndFiling)
        {
            // Since we don't process each payment individually in the vendor request, we want to make sure 
            // we create unique payment ids here for the filing and the payment.  The rest of the paymentTransaction
            // is munged to work on its own, so all that is necessary is to generate a new id for the payment.
            // The payment is the caller's own: it gets its id back once the request is mapped.
            IEFPPaymentTransaction paymentTransaction = new Api.EFPPaymentTransaction();
            // The new transaction takes the caller's Payment and TransactionHeader, so the id
            // change below is seen by both mappers that follow.
            paymentTransaction.Payment = paymentAndFiling.Payment;
            string transactionId = paymentTransaction.Payment.TransactionId;
            // The suffix marks the payment part of the combined request, so clientFilingId becomes
            // "ABC-pmt" for an incoming id of "ABC".
            paymentTransaction.Payment.TransactionId = paymentTransaction.Payment.TransactionId + "-pmt";
            paymentTransaction.TransactionHeader = paymentAndFiling.TransactionHeader;

            // Declared outside the try because both values are still needed after the finally
            // block has run.
            EFPPayment efpPayment;
            PaymentType paymentType;
            try
            {
                // Map the IEFPPaymentTransaction to an EFPPayment data type 
                efpPayment = MapEFPPayment(paymentTransaction);

                // map the IefpPaymentTransaction to the payment frontend type
                paymentType = MapPaymentType(paymentTransaction, efpPayment, paymentAndFiling.Filing);
            }
            finally
            {
                // Runs even when mapping throws, so the caller's payment gets back its original
                // id, such as "ABC", in every case. The payload is built only after this restore,
                // but from efpPayment, which was already mapped.
                paymentAndFiling.Payment.TransactionId = transactionId;
            }

            // Create the XML payload and put it in the Item field.
            paymentType.Item = PayloadBuilder.CreatePaymentAndFilingPayload(efpPayment, paymentAndFiling.Filing);

            return paymentType;
        }
        
        /// <summary>
        /// Maps a ServiceGateway payment transaction to an EFPPayment
        /// </summary>
        /// <param name="payment"></param>
        /// <returns></returns>
        private static EFPPayment MapEFPPayment (IEFPPaymentTransaction payment)
        {
            // Fields are set one by one on a new wrapper; any null part of the transaction, such
            // as Payment, BankAccount or TransactionHeader.AgencyCredentials, makes the helpers
            // below throw a NullReferenceException.
            EFPPayment efpPayment = new EFPPayment();

            // Set the XML Version.
            efpPayment.EFPXMLVersion = ResourceHelper.GetString(EFPPayment.VERSION);

            // Create the EFPPayment wrapper
            efpPayment.EFPPaymentWrapper = new EFPPaymentEFPPaymentWrapper();

            // Set the JurisdictionId
            efpPayment.EFPPaymentWrapper.JurisdictionId = payment.Payment.AgencyCode;

            // Set the OriginationDate.
            efpPayment.EFPPaymentWrapper.OriginationDate = DateTime.Now.ToString(DETAILEDDATEFORMAT);

            // An EFPPayment only has one payment.
            efpPayment.EFPPaymentWrapper.PaymentAmount = GetPaymentAmount(payment);

            // Set the payment instrument.
            efpPayment.EFPPaymentWrapper.PaymentInstrument = GetPaymentInstrument(payment);

            // Set the payment template id
            efpPayment.EFPPaymentWrapper.PaymentTemplateId = payment.Payment.PaymentTemplateId;

            // Set the Payroll date.
            efpPayment.EFPPaymentWrapper.PayrollDate = payment.Payment.PayrollDate.ToString(DETAILEDDATEFORMAT);

            // Leave these alone.
            efpPayment.EFPPaymentWrapper.RequestedSettlementDate = payment.Payment.SettlementDate.ToString(DETAILEDDATEFORMAT);

            // DueDate is set only when the payment is the concrete Api.EFPPayment class; for any
            // other implementation of the payment it stays unset.
            if(payment.Payment is Api.EFPPayment)
            {
                efpPayment.EFPPaymentWrapper.DueDate = ((Api.EFPPayment)payment.Payment).DueDate.ToString(DETAILEDDATEFORMAT);
            }

            // Set the submitter related information.
            efpPayment.EFPPaymentWrapper.ReturnSigner = GetReturnSigner(payment);

            // Set the taxpayer information.
            efpPayment.EFPPaymentWrapper.Taxpayer = GetTaxPayer(payment);

            // Set the filing information.
            efpPayment.EFPPaymentWrapper.TaxPayment = GetTaxPayment(payment);
            // Both public entry points need this object twice: the request mapper receives it, and
            // the payload builder serializes it into Item.
            return efpPayment;
        }

        /// <summary>
        /// Converts a ServiceGateway payment transaction to a PaymentType for submission to vendor
        /// </summary>
        /// <param name="payment"></param>
        /// <param name="efpPayment"></param>
        /// <returns></returns>
        private static PaymentType MapPaymentType(IEFPPaymentTransaction payment, EFPPayment efpPayment)
        {
            // Agency name, credentials, bank details and amount are copied straight from the
            // transaction; only the period and the formset are derived.
            PaymentType paymentType = new PaymentType();
            paymentType.agency = new AgencyType();
            paymentType.agency.name = payment.Payment.AgencyCode;
            paymentType.agency.creds = new CredentialsType();
            paymentType.agency.creds.credId = payment.TransactionHeader.AgencyCredentials.UserID;
            paymentType.agency.creds.password = payment.TransactionHeader.AgencyCredentials.Password;
            paymentType.agency.creds.pin = payment.TransactionHeader.AgencyCredentials.PIN;
            paymentType.formType = payment.Payment.PaymentTemplateId;
            // With no filing to consult, the formset id is SERVICENAME and the version is read
            // from resources under DEFAULTFORMSETVERSION.
            paymentType.formset = GetFormsetType();
            paymentType.requestsEmailNotification = payment.TransactionHeader.RequestsEmailNotification;
            paymentType.period = GetPeriodType(payment);
            // In the payment-and-filing path this already carries the "-pmt" suffix, because it is
            // read before the caller's id is restored.
            paymentType.clientFilingId = payment.Payment.TransactionId;
            paymentType.settlementDate = payment.Payment.SettlementDate;
            paymentType.accountNumber = payment.Payment.BankAccount.AccountNumber;
            paymentType.routingNumber = payment.Payment.BankAccount.RoutingTransitNumber;
            paymentType.paymentAmount = (decimal)payment.Payment.PaymentInformation.PaymentAmountTotal;
            return paymentType;
        }

        /// <summary>
        /// Converts a ServiceGateway payment transaction to a PaymentType for submission to vendor
        /// </summary>
        /// <param name="payment"></param>
        /// <param name="efpPayment"></param>
        /// <param name="filing">used for getting the formset version data that applies to the filing</param>
        /// <returns></returns>
        private static PaymentType MapPaymentType(IEFPPaymentTransaction payment, EFPPayment efpPayment, IEFPFiling filing)
        {
            // Same mapping as the overload above, except that the formset comes from the filing
            // rather than from the defaults.
            PaymentType paymentType = new PaymentType();
            paymentType.agency = new AgencyType();
            paymentType.agency.name = payment.Payment.AgencyCode;
            paymentType.agency.creds = new CredentialsType();
            paymentType.agency.creds.credId = payment.TransactionHeader.AgencyCredentials.UserID;
            paymentType.agency.creds.password = payment.TransactionHeader.AgencyCredentials.Password;
            paymentType.agency.creds.pin = payment.TransactionHeader.AgencyCredentials.PIN;
            paymentType.formType = payment.Payment.PaymentTemplateId;
            // The engine version, formset id and version all come from the filing, so the payment
            // is tagged with the same formset as the filing it travels with.
            paymentType.formset = GetFormsetType(filing);
            paymentType.requestsEmailNotification = payment.TransactionHeader.RequestsEmailNotification;
            paymentType.period = GetPeriodType(payment);
            paymentType.clientFilingId = payment.Payment.TransactionId;
            paymentType.settlementDate = payment.Payment.SettlementDate;
            paymentType.accountNumber = payment.Payment.BankAccount.AccountNumber;
            paymentType.routingNumber = payment.Payment.BankAccount.RoutingTransitNumber;
            paymentType.paymentAmount = (decimal)payment.Payment.PaymentInformation.PaymentAmountTotal;
            return paymentType;
        }

        /// <summary>
        /// creates a formset type for the filing using the latest default version
        /// </summary>
        /// <returns>payment formset type</returns>
        private static Intuit.Services.EFE.FormsetType GetFormsetType()
        {
            // Used only when the payment is sent without a filing.
            FormsetType formset = new FormsetType();
            formset.formsetId = SERVICENAME;
            formset.version = ResourceHelper.GetString(DEFAULTFORMSETVERSION);
            formset.engineVersion = DEFAULTENGINEVERSION;
            return formset;
        }

        /// <summary>
        /// creates a formset type for the filing based on filing data
        /// </summary>
        /// <param name="filing"></param>
        /// <returns>formset type for this filing</returns>
        private static Intuit.Services.EFE.FormsetType GetFormsetType(IEFPFiling filing)
        {
            // Copies the three values without checking them, so a null filing makes this throw.
            Services.EFE.FormsetType formset = new FormsetType();
            formset.engineVersion = filing.EngineVersion;
            formset.formsetId = filing.FormSetId;
            formset.version = filing.FormSetVersion;
            return formset;
        }

        /// <summary>
        /// Given a Payment, return a PeriodType
        /// </summary>
        /// <param name="payment"></param>
        /// <returns></returns>
        private static Intuit.Services.EFE.PeriodType GetPeriodType(IEFPPaymentTransaction payment)
        {
            // The year always comes from FilingPeriodEnd. The period inside that year depends on
            // the frequency code, and an unknown code throws a GatewayException.
            Intuit.Services.EFE.PeriodType periodType = new Intuit.Services.EFE.PeriodType();
            periodType.year = payment.Payment.FilingPeriodEnd.Year;
            switch (payment.Payment.FrequencyId)
            {
                // Annual and both monthly codes all report the month of the period end, so an
                // annual period ending in December reports month 12.
                case CodeNames.FREQUENCY_CODE_ANNUALLY:
                case CodeNames.FREQUENCY_CODE_MONTHLY_3RDBANKING:
                case CodeNames.FREQUENCY_CODE_MONTHLY:
                    periodType.ItemElementName = Intuit.Services.EFE.ItemChoiceType.month;
                    periodType.Item = payment.Payment.FilingPeriodEnd.Month;
                    break;
                // The quarter is derived from the end month, as GetQuarter below shows.
                case CodeNames.FREQUENCY_CODE_QUARTERLY:
                    periodType.ItemElementName = Intuit.Services.EFE.ItemChoiceType.quarter;
                    periodType.Item = GetQuarter(payment.Payment.FilingPeriodEnd);
                    break;
                case CodeNames.FREQUENCY_CODE_SEMIMONTHLY:
                    // Day 15 or earlier selects the first semi-month and day 16 or later the
                    // second. The element name carries the half, and Item is 1 in both branches.
                    if (payment.Payment.FilingPeriodEnd.Day <= 15)
                    {
                        periodType.ItemElementName = Intuit.Services.EFE.ItemChoiceType.firstSemiMonth;
                        periodType.Item = 1;
                    }
                    else
                    {
                        periodType.ItemElementName = Intuit.Services.EFE.ItemChoiceType.secondSemiMonth;
                        periodType.Item = 1;
                    }
                    break;
                case CodeNames.FREQUENCY_CODE_WEEKLY:
                    periodType.ItemElementName = Intuit.Services.EFE.ItemChoiceType.week;
                    // With the FirstDay rule and Sunday as the first weekday, week 1 runs from
                    // January 1 up to the first Saturday. If January 1 is a Friday, January 1 and
                    // 2 are week 1 and Sunday January 3 begins week 2.
                    periodType.Item = globalGregorianCalendar.GetWeekOfYear(payment.Payment.FilingPeriodEnd, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                    break;
                // Occasional and one-time payments are reported by month, the same way as monthly
                // ones.
                case CodeNames.FREQUENCY_CODE_OCCASIONAL:
                case CodeNames.FREQUENCY_CODE_ONCE:
                        periodType.ItemElementName = Intuit.Services.EFE.ItemChoiceType.month;
                        periodType.Item = payment.Payment.FilingPeriodEnd.Month;
                    break;
                default:
                    // The unsupported frequency code is appended to the message so that the
                    // failing value can be seen.
                    throw new GatewayException(FREQUENCY_NOT_YET_SUPPORTED + payment.Payment.FrequencyId);
            }
            return periodType;
        }

        /// <summary>
        /// Returns the quarter
        /// </summary>
        /// <param name="endDate"></param>
        /// <returns></returns>
        private static int GetQuarter(DateTime endDate)
        {
            // Months 1 to 3 give 1, 4 to 6 give 2 and 7 to 9 give 3; any later month gives 4. May
            // gives 2 and October gives 4.
            if (endDate.Month <= 3)
            {
                return 1;
            }
            else if (endDate.Month <= 6)
            {
                return 2;
            }
            else if (endDate.Month <= 9)
            {
                return 3;
            }
            else
            {
                return 4;
            }
        }

        /// <summary>
        /// Both amounts are always flagged as specified, so a zero debit or total is still sent as
        /// a value.
        /// </summary>
        private static PaymentAmountType GetPaymentAmount(IEFPPaymentTransaction payment)
        {
            PaymentAmountType paymentAmount = new PaymentAmountType();
            paymentAmount.DebitAmount = (decimal)payment.Payment.PaymentInformation.DebitAmount;
            paymentAmount.DebitAmountSpecified = true;
            paymentAmount.PaymentAmountTotal = (decimal)payment.Payment.PaymentInformation.PaymentAmountTotal;
            paymentAmount.PaymentAmountTotalSpecified = true;
            return paymentAmount;
        }

        /// <summary>
        /// The enrollment identifier reuses the agency credentials, with UserID placed in
        /// TaxpayerIdentifier. The debit side is always ACH from the transaction's bank account.
        /// </summary>
        private static PaymentInstrumentType GetPaymentInstrument(IEFPPaymentTransaction payment)
        {
            PaymentInstrumentType paymentInstrument = new PaymentInstrumentType();

            // Set the enrollment information.
            EnrollmentIdentifierType enrollmentIdentifier = new EnrollmentIdentifierType();
            enrollmentIdentifier.Password = payment.TransactionHeader.AgencyCredentials.Password;
            enrollmentIdentifier.PersonalIdentificationNumber = payment.TransactionHeader.AgencyCredentials.PIN;
            enrollmentIdentifier.TaxpayerIdentifier = payment.TransactionHeader.AgencyCredentials.UserID;
            paymentInstrument.EnrollmentIdentifier = enrollmentIdentifier;

            // Set the debit instrument information.
            DebitAccountType debitAccount = new DebitAccountType();
            debitAccount.AccountHolderName = payment.Payment.BankAccount.AccountHolderName;
            // A false IsBusinessAccount gives a personal account, and a false IsChecking gives
            // savings; no third value is possible.
            debitAccount.AccountHolderType = (payment.Payment.BankAccount.IsBusinessAccount) ? BankAccountHolderType.BusinessAccount : BankAccountHolderType.PersonalAccount;
            debitAccount.AccountType = (payment.Payment.BankAccount.IsChecking) ? BankAccountType.Checking : BankAccountType.Savings;
            debitAccount.BankAccountNumber = payment.Payment.BankAccount.AccountNumber;
            debitAccount.BankName = payment.Payment.BankAccount.BankName;
            debitAccount.RoutingTransitNumber = payment.Payment.BankAccount.RoutingTransitNumber;
            paymentInstrument.Item = debitAccount;
            paymentInstrument.PaymentMethod = PaymentMethodType.ACH;

            return paymentInstrument;
        }

        /// <summary>
        /// Every signer field comes from the agency credentials. The phone number is reduced by
        /// GetBarePhoneNumber, and the other strings go through ParseNull.
        /// </summary>
        private static ReturnSignerType GetReturnSigner(IEFPPaymentTransaction payment)
        {
            ReturnSignerType signer = new ReturnSignerType();
            // DateSigned is formatted with DETAILEDDATEFORMAT, so it is sent as text such as
            // "2020-03-31" rather than as a date value.
            signer.DateSigned = ParseNull(payment.TransactionHeader.AgencyCredentials.DateSigned.ToString(DETAILEDDATEFORMAT));
            signer.EmailAddress = ParseNull(payment.TransactionHeader.AgencyCredentials.EmailAddress);
            signer.Name = ParseNull(payment.TransactionHeader.AgencyCredentials.Name);
            signer.Phone = GetBarePhoneNumber(payment.TransactionHeader.AgencyCredentials.PhoneNumber);
            signer.Signature = ParseNull(payment.TransactionHeader.AgencyCredentials.Signature);
            signer.Title = ParseNull(payment.TransactionHeader.AgencyCredentials.Title);
            return signer;
        }

        /// <summary>
        /// Builds business, contact, state account and TIN sections. The email address in both the
        /// business and contact sections comes from the agency credentials, not from the payment.
        /// </summary>
        private static TaxPayerType GetTaxPayer(IEFPPaymentTransaction payment)
        {
            TaxPayerType taxPayer = new TaxPayerType();

            // Get the business information.
            BusinessAddressType businessAddress = new BusinessAddressType();
            // The target fields are string arrays, and each gets exactly one element, which may be
            // null.
            businessAddress.AddressLine = new string[] { ParseNull(payment.Payment.TaxpayerInformation.Address) };
            businessAddress.BusinessName = new string[] { ParseNull(payment.Payment.TaxpayerInformation.Name) };
            businessAddress.City = ParseNull(payment.Payment.TaxpayerInformation.City);
            businessAddress.EmailAddress = ParseNull(payment.TransactionHeader.AgencyCredentials.EmailAddress);
            businessAddress.PhoneNumber = GetBarePhoneNumber(payment.Payment.TaxpayerInformation.Phone);
            businessAddress.StateOrProvince = ParseNull(payment.Payment.TaxpayerInformation.State);
            businessAddress.ZipCode = ParseNull(payment.Payment.TaxpayerInformation.PostalCode);
            taxPayer.BusinessInfo = businessAddress;

            // Set the contact information.
            IndividualNameType agencyRep = new IndividualNameType();
            agencyRep.City = ParseNull(payment.Payment.ContactInformation.City);
            agencyRep.EmailAddress = ParseNull(payment.TransactionHeader.AgencyCredentials.EmailAddress);
            agencyRep.FullName = ParseNull(payment.Payment.ContactInformation.Name);
            agencyRep.FirstName = ParseNull(payment.TransactionHeader.AgencyCredentials.FirstName);
            agencyRep.LastName = ParseNull(payment.TransactionHeader.AgencyCredentials.LastName);
            // A contact phone that is null or empty falls back to the credential phone, so the
            // contact always gets one of the two numbers, reduced to bare digits when possible.
            if (payment.Payment.ContactInformation.Phone != null && !payment.Payment.ContactInformation.Phone.Equals(string.Empty))
            {
                agencyRep.PhoneNumber = GetBarePhoneNumber(payment.Payment.ContactInformation.Phone);
            }
            else
            {
                agencyRep.PhoneNumber = GetBarePhoneNumber(payment.TransactionHeader.AgencyCredentials.PhoneNumber);
            }
            agencyRep.StateOrProvince = ParseNull(payment.Payment.ContactInformation.State);
            agencyRep.StreetAddress = ParseNull(payment.Payment.ContactInformation.Address);
            agencyRep.Title = ParseNull(payment.TransactionHeader.AgencyCredentials.Title);
            agencyRep.ZipCode = ParseNull(payment.Payment.ContactInformation.PostalCode);
            taxPayer.ContactInfo = agencyRep;

            // Map the info between the types.
            StateEINType stateEin = new StateEINType();
            // An unrecognised account type is not rejected; it maps to WithholdingAccountNo.
            stateEin.TypeStateEIN = MapStateAccountType(payment.Payment.StateAccountType);
            stateEin.StateEINValue = ParseNull(payment.Payment.StateEIN);
            taxPayer.StateEIN = stateEin;

            // Set the taxpayer identification number.
            TINType tin = new TINType();
            // The TIN is copied as it is, without going through ParseNull.
            tin.TINTypeValue = payment.Payment.TIN;  // SSN or EIN
            taxPayer.TIN = tin;

            // Set the taxpayer name.
            taxPayer.TaxPayerName = ParseNull(payment.Payment.TaxpayerName);

            return taxPayer;
        }

        /// <summary>
        /// Returns the string as it is, null and empty strings included.
        /// </summary>
        private static string ParseNull(string val)
        {
            // Null and empty inputs come back unchanged, so every field passed through here keeps
            // exactly the value it was given.
            return val;
        }

        /// <summary>
        /// Get the TaxPayment object and its subcategories
        /// </summary>
        /// <returns></returns>
        private static TaxPaymentType GetTaxPayment(IEFPPaymentTransaction payment)
        {
            // The liability amount is always flagged as specified. Subcategories, reason, dates,
            // frequency and credits follow.
            TaxPaymentType taxPayment = new TaxPaymentType();
            taxPayment.TaxLiabilityAmount = (decimal)payment.Payment.TaxLiabilityAmount;
            taxPayment.TaxLiabilityAmountSpecified = true;
            // When Subcategories is null, SubCategoryAmounts is left unset rather than set to an
            // empty array.
            if (payment.Payment.Subcategories != null)
            {
                int subcategoryCount = payment.Payment.Subcategories.Count;
                taxPayment.SubCategoryAmounts = new TaxPaymentTypeSubCategoryAmounts[subcategoryCount];
                for (int i = 0; i < subcategoryCount; i++)
                {
                    IEFPSubcategory subCategory = payment.Payment.Subcategories.Item(i);
                    TaxPaymentTypeSubCategoryAmounts taxPaymentSubCategoryAmount = new TaxPaymentTypeSubCategoryAmounts();
                    taxPaymentSubCategoryAmount.SubCategoryAmount = (decimal)subCategory.Amount;
                    // Only a positive amount is flagged as specified; zero or a negative amount
                    // keeps its value but is marked not specified, while taxable wages are always
                    // marked specified.
                    if (taxPaymentSubCategoryAmount.SubCategoryAmount > 0)
                    {
                        taxPaymentSubCategoryAmount.SubCategoryAmountSpecified = true;
                    }
                    else
                    {
                        taxPaymentSubCategoryAmount.SubCategoryAmountSpecified = false;
                    }
                    taxPaymentSubCategoryAmount.SubCategoryAmountType = subCategory.Type;
                    taxPaymentSubCategoryAmount.TaxableWages = (decimal)subCategory.WagesSubjectToTax;
                    taxPaymentSubCategoryAmount.TaxableWagesSpecified = true;
                    // The index i is shared by the source list and the target array, so the
                    // subcategory order is kept.
                    taxPayment.SubCategoryAmounts[i] = taxPaymentSubCategoryAmount;
                }
            }
            taxPayment.ReasonCode = ParseNull(payment.Payment.ReasonCode);
            // The period start and end are formatted with the same pattern as the other dates.
            taxPayment.TaxPeriodBeginDate = ParseNull(payment.Payment.FilingPeriodStart.ToString(DETAILEDDATEFORMAT));
            taxPayment.TaxPeriodEndDate = ParseNull(payment.Payment.FilingPeriodEnd.ToString(DETAILEDDATEFORMAT));
            taxPayment.Frequency = ParseNull(payment.Payment.FrequencyId);
            taxPayment.TotalCredits = (decimal)payment.Payment.PaymentInformation.CreditAmount;
            // Credits are flagged as specified only when greater than zero, so a credit of 0 is
            // marked not specified.
            taxPayment.TotalCreditsSpecified = (payment.Payment.PaymentInformation.CreditAmount > 0);

            return taxPayment;
        }

        /// <summary>
        /// Converts from Payroll Gateway state account numbers to a TypeStateEIN
        /// </summary>
        /// <param name="stateAccountType"></param>
        /// <returns></returns>
        private static StateEINTypeTypeStateEIN MapStateAccountType(Api.StateAccountTypes stateAccountType)
        {
            // Each of the eight listed account types maps to the target value with the same name.
            switch (stateAccountType)
            {
                case Api.StateAccountTypes.WithholdingAccountNo:
                    return StateEINTypeTypeStateEIN.WithholdingAccountNo;
                case Api.StateAccountTypes.UIAccountNo:
                    return StateEINTypeTypeStateEIN.UIAccountNo;
                case Api.StateAccountTypes.StateControlNo:
                    return StateEINTypeTypeStateEIN.StateControlNo;
                case Api.StateAccountTypes.EFileAccountNo:
                    return StateEINTypeTypeStateEIN.EFileAccountNo;
                case Api.StateAccountTypes.EFTAccountNo:
                    return StateEINTypeTypeStateEIN.EFTAccountNo;
                case Api.StateAccountTypes.StateAccountID:
                    return StateEINTypeTypeStateEIN.StateAccountID;
                case Api.StateAccountTypes.StateRegistrationNo:
                    return StateEINTypeTypeStateEIN.StateRegistrationNo;
                case Api.StateAccountTypes.CentralRegistrationNumber:
                    return StateEINTypeTypeStateEIN.CentralRegistrationNumber;
                // Any other value, including one added to the enum later, falls back to the
                // withholding account number.
                default:
                    return StateEINTypeTypeStateEIN.WithholdingAccountNo;
            }
        }

        /// <summary>
        /// Get phone number without extenstions.
        /// </summary>
        /// <returns></returns>
        public static string GetBarePhoneNumber(string phone_number)
        {
            // A null input gives an empty string. Any other input comes back either as exactly 10
            // matched characters or unchanged.
            if (phone_number == null)
            {
                return string.Empty;
            }

            //need to get number minus extensions and any formatting
            //handle the case for the people who still like to put a '1'
            //before the 10 digit phone number
            string validNumber = ResourceHelper.GetString(PHONE_NUMBER_VALIDATOR);
            // The pattern is read from resources under PHONE_NUMBER_VALIDATOR and compiled again
            // on every call.
            Regex r = new Regex(validNumber);
            MatchCollection mc = r.Matches(phone_number);
            string phNum = string.Empty;
            // All matches are joined in order, so formatting characters that the pattern skips are
            // dropped.
            foreach (Match m in mc)
            {
                phNum += m.Value;
            }

            // An 11-character result starting with '1' loses that digit. "15551234567" becomes
            // "5551234567", while an 11-character result starting with any other digit is left as
            // it is.
            if (phNum.Length == 11)
            {
                if (phNum[0] == '1')
                {
                    phNum = phNum.Substring(1);
                }
            }

            // Any length other than 10 after that step, including a number with extension digits
            // left over, returns the original input unchanged.
            if (phNum.Length != 10)
            {
                return phone_number;
            }

            return phNum;
        }
        #endregion

        #region Private Members
        /// <summary>
        /// Set once by the static constructor to "yyyy-MM-dd" and used by every date field written
        /// in the payload.
        /// </summary>
        static string DETAILEDDATEFORMAT;
        /// <summary>
        /// Shared by all calls. Only the weekly branch of GetPeriodType uses it, to compute the
        /// week number.
        /// </summary>
        static GregorianCalendar globalGregorianCalendar;

        #endregion

        #region Static Constructor
        /// <summary>
        /// The runtime runs this before the first static member is used, so both fields are set
        /// before any mapping method can read them.
        /// </summary>
        static PaymentTypeMapper()
        {
            DETAILEDDATEFORMAT = "yyyy-MM-dd";
            globalGregorianCalendar = new GregorianCalendar();
        }
        #endregion
    }
}
