using System;
using Intuit.Payroll.ServiceGateway.Api;
using System.Runtime.InteropServices;
using System.Collections;


namespace Intuit.Payroll.ServiceGateway.Api
{
    #region EFPPaymentTransactionList implementation

    /// <summary>
    /// Summary description for EFPPaymentTransactionList.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("F6129272-FDBB-32C3-A8F9-B1EFDF0555F6")]
    public sealed class EFPPaymentTransactionList : IEFPPaymentTransactionList
    {
        /// <summary>
        /// Count property accesor.
        /// </summary>
        public int Count
        {
            get
            {
                return m_arrayList.Count;
            }
        }

        /// <summary>
        /// Method allows the retrieval of a specified IEFPPaymentTransaction object from this collection.
        /// </summary>
        public IEFPPaymentTransaction Item(int index)
        {
            return (IEFPPaymentTransaction)(m_arrayList[index]);
        }

        /// <summary>
        /// Method allows a IEFPPaymentTransaction object to be added to this collection.
        /// </summary>
        public int Add(IEFPPaymentTransaction value)
        {
            return m_arrayList.Add(value);
        }

        /// <summary>
        /// Method deletes an object from this collection.
        /// </summary>
        public void Delete(int index)
        {
            m_arrayList.RemoveAt(index);
        }

        /// <summary>
        /// Clears all values from the collection.
        /// </summary>
        public void Clear()
        {
            m_arrayList.Clear();
        }
        private System.Collections.ArrayList m_arrayList = new ArrayList();
    }

    #endregion
}
