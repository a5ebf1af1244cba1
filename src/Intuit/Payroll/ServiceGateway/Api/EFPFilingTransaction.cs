using System;
using Intuit.Payroll.ServiceGateway.Api;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    #region EFPFilingTransaction class implementation

    /// <summary>
    ///   XML transaction container for iEFPFilingTransaction instances. 
    ///   This class is a service envelope class that contains a single IEFPFiling instance sent to the server.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("C4378A1E-282C-3469-B2F5-804A0AD34DF2")]
    public sealed class EFPFilingTransaction : IEFPFilingTransaction
    {
        #region Data members
        private IEFPTransactionHeader transactionHeaderField;
        private IEFPFiling filingField;

        /// <summary>
        /// Constructor with default initialization.
        /// </summary>
        public EFPFilingTransaction()
        {
            transactionHeaderField = new EFPTransactionHeader();
        }
        #endregion

        #region IEFPFilingTransaction Members
		/// <summary>
		/// TransactionHeader attribute of type IEFPTransactionHeader. Set the transaction header for this IEFPFilingTransaction.
		/// </summary>
        public IEFPTransactionHeader TransactionHeader
        {
            get
            {
                return transactionHeaderField;
            }
            set
            {
                transactionHeaderField = value;
            }
        }

		/// <summary>
		/// Filing attribute of type IEFPFiling. Set the IEFPFiling object for this IEFPFilingTransaction.
		/// </summary>
		public IEFPFiling Filing
		{
			get
			{
                return filingField;
			}
			set
			{
                filingField = value;
			}
		}


		#endregion

    }

    #endregion
}
