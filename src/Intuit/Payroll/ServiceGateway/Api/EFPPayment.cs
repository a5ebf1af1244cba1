using System;
using Intuit.Payroll.ServiceGateway.Api;
using System.Runtime.InteropServices;
using System.Text;

namespace Intuit.Payroll.ServiceGateway.Api
{
    #region EFPPayment class implementation

    /// <summary>
    ///   XML payment container for iEFPPayment instances.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("DD533FF0-3880-3195-A63C-7287FBD1AFB9")]
    public sealed class EFPPayment : IEFPPayment
    {
        #region Data members
        private string paymentTemplateField;
        private string paymentDescriptionField;
        private string frequencyField;
        private string agencyCodeField;
        private string agencyDescriptionField;
        private string transactionIdField;
        private DateTime filingPeriodStartField;
        private DateTime settlementDateField;

        private DateTime filingPeriodEndField;
        private DateTime dueDateField;
        private string filingPeriodDescriptionField;
        private string tinField;
        private string stateEINField;
        private StateAccountTypes stateEINTypeField;
        private string taxpayerNameField;
        private bool isBusinessField;
        private double taxLiabilityAmountField;

        private string reasonCodeField;
        private string reasonCodeDescriptionField;

        private DateTime payrollDateField;

        private IEFPSubcategoryList subcategoriesField;
        private IEFPBankAccount bankAccountField;
        private IEFPPaymentInformation paymentInformationField;
        private IEFPContactInformation taxpayerInformationField;
        private IEFPContactInformation contactInformationField;
        #endregion

        /// <summary>
        ///  Constructor for the EFPPayment class.
        /// </summary>
        public EFPPayment()
        {
            bankAccountField = new EFPBankAccount();
            paymentInformationField = new EFPPaymentInformation();
            subcategoriesField = new EFPSubcategoryList();
            taxpayerInformationField = new EFPContactInformation();
            contactInformationField = new EFPContactInformation();
        }

        #region EFPPayment Members

        /// <summary>
        /// A Code that identifies who the agency is to whom the request is made, eg in the case of a federal 941, 
        /// this would be the IRS agency code, or for CA, it would be the Franchise Tax Board.
        /// </summary>
        public string AgencyCode
        {
            get
            {
                return agencyCodeField;
            }
            set
            {
                agencyCodeField = value;
            }
        }

        /// <summary>
        /// A Description of the agency with which you are filing the filing/form
        /// </summary>
        public string AgencyDescription
        {
            get
            {
                return agencyDescriptionField;
            }
            set
            {
                agencyDescriptionField = value;
            }
        }

        /// <summary>
        /// A Description of the payment that was received.
        /// </summary>
        public string PaymentDescription
        {
            get
            {
                return paymentDescriptionField;
            }
            set
            {
                paymentDescriptionField = value;
            }
        }

        /// <summary>
        /// the value of this member or property will reflect the ID of the EFP PaymentTemplateInformation 
        /// (according to SOAP definition) from which the values of this EFPPayment instance had been populated from.
        /// </summary>
        public string PaymentTemplateId
        {
            get
            {
                return paymentTemplateField;
            }
            set
            {
                paymentTemplateField = value;
            }
        }

        /// <summary>
        /// This attribute is used to identify the frequency type. Supported values for this field include monthly, quarterly, and 2 specific values (at least). 
        /// For 941 alone, there are 2 quarterly payments - one for the 941 tax payment, and one for the pyr or ctl file the 941 represents.
        /// </summary>
        public string FrequencyId
        {
            get
            {
                return frequencyField;
            }
            set
            {
                frequencyField = value;
            }
        }

        /// <summary>
        /// A Intuit provided Unique ID for this filing instance.
        /// </summary>
        public string TransactionId
        {
            get
            {
                return transactionIdField;
            }
            set
            {
                transactionIdField = value;
            }
        }

        /// <summary>
        /// Payment's settlement date. This is the date in which the payment has settled in the account specified under bank information
        /// </summary>
        public DateTime SettlementDate
        {
            get
            {
                return settlementDateField;
            }
            set
            {
                settlementDateField = value;
            }
        }

        /// <summary>
        /// Client's taxpayer identification number. This value is typically the client's EIN, however in some cases the client may be filing based upon the SSN of the client
        /// </summary>
        public string TIN
        {
            get
            {
                return tinField;
            }
            set
            {
                tinField = value;
            }
        }

        /// <summary>
        /// Client's taxpayer identification number for state purposes.
        /// </summary>
        public string StateEIN
        {
            get
            {
                return stateEINField;
            }
            set
            {
                stateEINField = value;
            }
        }

        /// <summary>
        /// Taxpayer name (person or entity identified by EIN) associated with this payment.
        /// </summary>
        public string TaxpayerName
        {
            get
            {
                return taxpayerNameField;
            }
            set
            {
                taxpayerNameField = value;
            }
        }

        /// <summary>
        /// Indicates if this is a business ID. If true this indicates that EIN is the taxpayer's identification number; if false, it indicates SSN is the client's identification number.
        /// </summary>
        public bool IsBusiness
        {
            get
            {
                return isBusinessField;
            }
            set
            {
                isBusinessField = value;
            }
        }

        /// <summary>
        /// Filing period's start date.
        /// </summary>
        public DateTime FilingPeriodStart
        {
            get
            {
                return filingPeriodStartField;
            }
            set
            {
                filingPeriodStartField = value;
            }
        }

        /// <summary>
        /// Filing period's end date.
        /// </summary>
        public DateTime FilingPeriodEnd
        {
            get
            {
                return filingPeriodEndField;
            }
            set
            {
                filingPeriodEndField = value;
            }
        }

        /// <summary>
        /// Label describing the filing period.
        /// </summary>
        public string FilingPeriodDescription
        {
            get
            {
                return filingPeriodDescriptionField;
            }
            set
            {
                filingPeriodDescriptionField = value;
            }
        }

        /// <summary>
        /// Client's state account type. (Legal or Corporate)
        /// </summary>
        public StateAccountTypes StateAccountType
        {
            get
            {
                return stateEINTypeField;
            }
            set
            {
                stateEINTypeField = value;
            }
        }

        /// <summary>
        /// Total tax liability amount.
        /// </summary>
        public double TaxLiabilityAmount
        {
            get
            {
                return taxLiabilityAmountField;
            }
            set
            {
                taxLiabilityAmountField = value;
            }
        }

        /// <summary>
        /// Reason standardized code.
        /// </summary>
        public string ReasonCode
        {
            get
            {
                return reasonCodeField;
            }
            set
            {
                reasonCodeField = value;
            }
        }

        /// <summary>
        /// Reason code description.
        /// </summary>
        public string ReasonCodeDescription
        {
            get
            {
                return reasonCodeDescriptionField;
            }
            set
            {
                reasonCodeDescriptionField = value;
            }
        }

        /// <summary>
        /// Payroll Date (when payroll was processed).
        /// </summary>
        public DateTime PayrollDate
        {
            get
            {
                return payrollDateField;
            }
            set
            {
                payrollDateField = value;
            }
        }

        /// <summary>
        /// EFPSubcategoryList collection containing EFPSubcategory classes. 
        /// The value of this member or property will reflect the EFP SubCategoryList (according to SOAP definition) from which the values of this EFPPayment instance had been populated from.
        /// </summary>
        public IEFPSubcategoryList Subcategories
        {
            get
            {
                return subcategoriesField;
            }
            set
            {
                subcategoriesField = value;
            }
        }

        /// <summary>
        /// Method provided for strongly type consistency with the other EFP XML container classes.
        /// </summary>
        /// <returns>EFPSubCategory object</returns>
        public IEFPSubcategory CreateSubcategory()
        {
            return new EFPSubcategory();
        }

        /// <summary>
        /// EFPBankAccount Instance associated with this Payment request
        /// </summary>
        public IEFPBankAccount BankAccount
        {
            get
            {
                return bankAccountField;
            }
            set
            {
                bankAccountField = value;
            }
        }

        /// <summary>
        /// EFPPaymentInformation Instance associated with this Payment request
        /// </summary>
        public IEFPPaymentInformation PaymentInformation
        {
            get
            {
                return paymentInformationField;
            }
            set
            {
                paymentInformationField = value;
            }
        }

        /// <summary>
        /// EFPContactInformation Instance associated with this Payment request
        /// </summary>
        public IEFPContactInformation TaxpayerInformation
        {
            get
            {
                return taxpayerInformationField;
            }
            set
            {
                taxpayerInformationField = value;
            }
        }

        /// <summary>
        /// EFPContactInformation Instance associated with this Payment request
        /// </summary>
        public IEFPContactInformation ContactInformation
        {
            get
            {
                return contactInformationField;
            }
            set
            {
                contactInformationField = value;
            }
        }

        /// <summary>
        /// Tax due date.
        /// </summary>
        public DateTime DueDate
        {
            get
            {
                return dueDateField;
            }
            set
            {
                dueDateField = value;
            }
        }

        /// <summary>
        /// ToString Method override for the EFPPayment class.  Returns Somewhat formatted Text containing the values of all public properties 
        /// on an EFPPayment Instance.
        /// </summary>
        /// <returns> string Instance.</returns>
        public override string ToString()
        {
            string linefeed = Environment.NewLine;
            string sub = "    ";
            StringBuilder retval = new StringBuilder();
            retval.Append(sub).Append(AgencyCode).Append(linefeed);
            retval.Append(sub).Append(AgencyDescription).Append(linefeed);
            retval.Append(sub).Append(linefeed);
            retval.Append(sub + sub).Append(BankAccount.BankName).Append(linefeed);
            retval.Append(sub + sub).Append(BankAccount.AccountHolderName).Append(linefeed);
            retval.Append(sub + sub).Append(BankAccount.AccountNumber).Append(linefeed);
            retval.Append(sub + sub).Append(BankAccount.IsBusinessAccount).Append(linefeed);
            retval.Append(sub + sub).Append(BankAccount.IsChecking).Append(linefeed);
            retval.Append(sub + sub).Append(BankAccount.RoutingTransitNumber).Append(linefeed);
            retval.Append(sub).Append(linefeed);
            retval.Append(sub + sub).Append(ContactInformation.Address).Append(linefeed);
            retval.Append(sub + sub).Append(ContactInformation.City).Append(linefeed);
            retval.Append(sub + sub).Append(ContactInformation.EmailAddress).Append(linefeed);
            retval.Append(sub + sub).Append(ContactInformation.Name).Append(linefeed); 
            retval.Append(sub + sub).Append(ContactInformation.Phone).Append(linefeed);
            retval.Append(sub + sub).Append(ContactInformation.PostalCode).Append(linefeed);
            retval.Append(sub + sub).Append(ContactInformation.State).Append(linefeed);
            retval.Append(sub).Append(FilingPeriodDescription).Append(linefeed);
            retval.Append(sub).Append(FilingPeriodEnd).Append(linefeed);
            retval.Append(sub).Append(FilingPeriodStart).Append(linefeed);
            retval.Append(sub).Append(FrequencyId).Append(linefeed);
            retval.Append(sub).Append(PaymentDescription).Append(linefeed);
            retval.Append(sub).Append(linefeed);
            retval.Append(sub + sub).Append(PaymentInformation.CreditAmount).Append(linefeed);
            retval.Append(sub + sub).Append(PaymentInformation.CreditMemo).Append(linefeed);
            retval.Append(sub + sub).Append(PaymentInformation.DebitAmount).Append(linefeed);
            retval.Append(sub + sub).Append(PaymentInformation.PaymentAmountTotal).Append(linefeed);
            retval.Append(sub).Append(PaymentTemplateId).Append(linefeed);
            retval.Append(sub).Append(PayrollDate).Append(linefeed);
            retval.Append(sub).Append(ReasonCode).Append(linefeed);
            retval.Append(sub).Append(reasonCodeDescriptionField).Append(linefeed);
            retval.Append(sub).Append(SettlementDate).Append(linefeed);
            retval.Append(sub).Append(DueDate).Append(linefeed);
            retval.Append(sub).Append(StateAccountType.ToString()).Append(linefeed);
            retval.Append(sub).Append(StateEIN).Append(linefeed);
            retval.Append(sub).Append(linefeed);

            for (int i = 0; i < subcategoriesField.Count; i++)
            {
                IEFPSubcategory subcategory = subcategoriesField.Item(i);
                retval.Append(sub + sub).Append(subcategory.Type).Append(linefeed);
                retval.Append(sub + sub).Append(subcategory.Description).Append(linefeed);
                retval.Append(sub + sub).Append(subcategory.Amount).Append(linefeed);
                retval.Append(sub + sub).Append(subcategory.WagesSubjectToTax).Append(linefeed);
            }

            retval.Append(sub).Append(TaxLiabilityAmount).Append(linefeed);
            retval.Append(sub).Append(linefeed);
            retval.Append(sub + sub).Append(TaxpayerInformation.Address).Append(linefeed);
            retval.Append(sub + sub).Append(TaxpayerInformation.City).Append(linefeed);
            retval.Append(sub + sub).Append(TaxpayerInformation.EmailAddress).Append(linefeed);
            retval.Append(sub + sub).Append(TaxpayerInformation.Name).Append(linefeed);
            retval.Append(sub + sub).Append(TaxpayerInformation.Phone).Append(linefeed);
            retval.Append(sub + sub).Append(TaxpayerInformation.PostalCode).Append(linefeed);
            retval.Append(sub + sub).Append(TaxpayerInformation.State).Append(linefeed);
            retval.Append(sub).Append(TaxpayerName).Append(linefeed);
            retval.Append(sub).Append(TIN).Append(linefeed);
            retval.Append(sub).Append(TransactionId).Append(linefeed);
            return retval.ToString();
        }

        #endregion
    }

    #endregion
}
