/*
 * Pairs a transaction header with a payment; the header is created on construction and the payment
 * is left unset.
 */
using System.Runtime.InteropServices;
 
namespace Intuit.Payroll.ServiceGateway.Api
{
    [GuidAttribute("1D0D1827-FB26-3505-B583-FB3AF6F7F823")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPPaymentTransaction : IEFPPaymentTransaction
    {
        private IEFPTransactionHeader transactionHeaderField;
        private IEFPPayment paymentField;

        /// <summary>
        /// A new instance always starts with an empty EFPTransactionHeader, so callers can fill it
        /// in without creating one first.
        /// </summary>
        public EFPPaymentTransaction()
        {
            this.transactionHeaderField = new EFPTransactionHeader();
        }

        public IEFPTransactionHeader TransactionHeader {
            get {
                return this.transactionHeaderField;
            }
            set {
                this.transactionHeaderField = value;
            }
        }

        /// <summary>
        /// Null until assigned.
        /// </summary>
        public IEFPPayment Payment {
            get {
                return this.paymentField;
            }
            set {
                this.paymentField = value;
            }
        }
    }

}
