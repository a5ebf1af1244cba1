/*
 * Two COM-visible data holders: one for payment amounts plus a credit memo, and one for a typed
 * subcategory amount. Both are plain field-backed properties with no validation, so any value,
 * including negatives or null strings, is stored as given.
 */
using System;
 
using System.Runtime.InteropServices;
 

namespace Intuit.Payroll.ServiceGateway.Api
{
    /// <summary>
    /// The fixed GUID keeps the COM class identity stable, and ClassInterfaceType.None stops a
    /// class interface being generated, so COM callers reach it only through
    /// IEFPPaymentInformation.
    /// </summary>
    [GuidAttribute("80D9A135-DFC0-3F88-A574-6BBDDBDA2BD6")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPPaymentInformation : IEFPPaymentInformation
    {
        /// <summary>
        /// The total is stored on its own; nothing here keeps it equal to credit and debit amounts
        /// combined.
        /// </summary>
        private double paymentAmountTotalField;
        private double creditAmountField;
        private string creditMemoField;
        private double debitAmountField;
        
        /// <summary>
        /// Accepts any double, including negative or NaN values.
        /// </summary>
        public double PaymentAmountTotal {
            get {
                return this.paymentAmountTotalField;
            }
            set {
                this.paymentAmountTotalField = value;
            }
        }
        
        public double CreditAmount {
            get {
                return this.creditAmountField;
            }
            set {
                this.creditAmountField = value;
            }
        }
        
        public string CreditMemo {
            get {
                return this.creditMemoField;
            }
            set {
                this.creditMemoField = value;
            }
        }
        
        public double DebitAmount {
            get {
                return this.debitAmountField;
            }
            set {
                this.debitAmountField = value;
            }
        }
    }

    /// <summary>
    /// Same COM registration pattern as above; clients use IEFPSubcategory.
    /// </summary>
    [GuidAttribute("6EFCCA98-21A1-30DC-81D5-ED28940D4C79")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPSubcategory : IEFPSubcategory
    {

        private string typeField;
        private double amountField;
        /// <summary>
        /// Kept separately from Amount; no relation between the two is enforced.
        /// </summary>
        private double wagesSubjectToTaxField;
        private string descriptionField;

        /// <summary>
        /// Declared with String, the alias of string, so the type is the same as the other
        /// properties.
        /// </summary>
        public String Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        public double Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }

        public double WagesSubjectToTax {
            get {
                return this.wagesSubjectToTaxField;
            }
            set {
                this.wagesSubjectToTaxField = value;
            }
        }

        public String Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }


    }

}
