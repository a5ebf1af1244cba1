/*
 * Groups one transaction header, a payment and a filing for a combined submission; only the header
 * is created up front.
 */
using System.Runtime.InteropServices;
 
namespace Intuit.Payroll.ServiceGateway.Api
{
    [GuidAttribute("B1CB1955-07CD-4031-BEB5-FF33D4C14894")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPPaymentAndFilingTransaction : IEFPPaymentAndFilingTransaction
    {
        private IEFPFiling m_filing;
        private IEFPPayment m_payment;
        private IEFPTransactionHeader m_transactionHeader;
        /// <summary>
        /// Only the header is created here, so Payment and Filing stay null until assigned.
        /// </summary>
        public EFPPaymentAndFilingTransaction()
        {
            m_transactionHeader = new EFPTransactionHeader();
        }
        /// <summary>
        /// The setter accepts any value, including null, and replaces the header built by the
        /// constructor.
        /// </summary>
        public IEFPTransactionHeader TransactionHeader {
            get {
                return m_transactionHeader;
            }
            set {
                m_transactionHeader = value;
            }
        }
        public IEFPPayment Payment {
            get {
                return m_payment;
            }
            set {
                m_payment = value;
            }
        }
        public IEFPFiling Filing {
            get {
                return m_filing;
            }
            set {
                m_filing = value;
            }
        }
    }
}
