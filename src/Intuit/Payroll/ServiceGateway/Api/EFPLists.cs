/*
 * Two typed lists, one of subcategories and one of transaction responses, each wrap a private
 * non-generic ArrayList and cast every item back to its interface on read.
 */
using System.Collections;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    public interface IEFPSubcategoryList
    {
        int Count { get; }
        IEFPSubcategory Item(int index);
        int Add(IEFPSubcategory value);
    }

    /// <summary>
    /// The subcategories of a payment.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPSubcategoryList : IEFPSubcategoryList
    {
        private ArrayList m_arrayList = new ArrayList();

        public int Count
        {
            get { return m_arrayList.Count; }
        }

        public IEFPSubcategory Item(int index)
        {
            // Throws ArgumentOutOfRangeException when index is negative or not below Count; a
            // stored null comes back as null.
            return (IEFPSubcategory)(m_arrayList[index]);
        }

        public int Add(IEFPSubcategory value)
        {
            // Returns the zero-based position of the new item, so the first Add gives 0 and the
            // third gives 2; null and duplicates are stored too.
            return m_arrayList.Add(value);
        }
    }

    public interface IEFPTransactionResponseList
    {
        int Count { get; }
        IEFPTransactionResponse Item(int index);
        int Add(IEFPTransactionResponse value);
    }

    /// <summary>
    /// The responses that a submit or a synchronize returns.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPTransactionResponseList : IEFPTransactionResponseList
    {
        private ArrayList m_arrayList = new ArrayList();

        public int Count
        {
            get { return m_arrayList.Count; }
        }

        public IEFPTransactionResponse Item(int index)
        {
            return (IEFPTransactionResponse)(m_arrayList[index]);
        }

        /// <summary>
        /// Same rules as the subcategory list: the returned index equals Count as it was before the
        /// call.
        /// </summary>
        public int Add(IEFPTransactionResponse value)
        {
            return m_arrayList.Add(value);
        }
    }
}
