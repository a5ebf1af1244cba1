using System;
using Intuit.Payroll.ServiceGateway.Api;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    #region EFPW2WarehousingTransaction class implementation

    /// <summary>
    ///   XMLW2Warehousing transaction container for iEFPW2WarehousingTransaction instances. 
    ///   This class is a service envelope class that contains a XMLW2Warehousing instance sent to the server.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("00B6FB38-A280-4047-97BE-3E770A2B2431")]
    public sealed class EFPW2WarehousingTransaction : IEFPW2WarehousingTransaction
    {
        #region Data members
        private IEFPFiling         m_filing                      = null;
        private IEFPTransactionHeader m_transactionHeader     = null;
        private WorkflowConfigFlags m_configuredWorkflow          = WorkflowConfigFlags.None;
        #endregion

        /// <summary>
        /// Constructor with default initialization.
        /// </summary>
        public EFPW2WarehousingTransaction()
        {
            m_transactionHeader = new EFPTransactionHeader();
        }

        #region IEFPW2WarehousingTransaction Members
		/// <summary>
		/// Set the IEFPTransactionHeader object of type {#Intuit.Payroll.ServiceGateway.Api.EFPTransactionHeader} for this EFPW2WarehousingTransaction.
		/// </summary>
        public IEFPTransactionHeader TransactionHeader
        {
            get
            {
                return m_transactionHeader;
            }
            set
            {
                m_transactionHeader = value;
            }
        }

		/// <summary>
		/// Set the iEFPFiling object of type IEFPFiling objects for this EFPW2WarehousingTransaction.
		/// </summary>
		public IEFPFiling Filing
		{
			get
			{
				return m_filing;
			}
			set
			{
				m_filing = value;
			}
		}
        
		/// <summary>
		/// <para>
		/// Set the type {#Intuit.Payroll.ServiceGateway.Api.WorkflowConfigFlags} for this EFPW2WarehousingTransaction.</para>
		/// <para>Used by the service call to determine configurable workflow.
		/// </para>
		/// </summary>
		public Intuit.Payroll.ServiceGateway.Api.WorkflowConfigFlags ConfiguredWorkflow
		{
			get
			{
				return m_configuredWorkflow;
			}
			set
			{
				m_configuredWorkflow = value;
			}
		}


		#endregion
    }

    #endregion
}
