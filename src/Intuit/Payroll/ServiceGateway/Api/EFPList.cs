/*
 * Untyped list for COM callers, wrapping an ArrayList; items are stored as Object and are not
 * type-checked.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Intuit.Payroll.ServiceGateway.Api
{
    [GuidAttribute("76BE6734-1E43-3035-AE37-D42A102A8EC3")]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class EFPList : IEFPList
    {
        private ArrayList m_arrayList = new ArrayList();
        public Int32 Count {
            get { return m_arrayList.Count; }
        }
        /// <summary>
        /// An index outside 0..Count-1 makes ArrayList throw ArgumentOutOfRangeException.
        /// </summary>
        public Object Item(Int32 index)
        {
            return m_arrayList[index];
        }
        /// <summary>
        /// Returns the zero-based position of the new item; for example, the first Add returns 0.
        /// </summary>
        public Int32 Add(Object value)
        {
            return m_arrayList.Add(value);
        }
        /// <summary>
        /// Later items shift down one position, so their indexes change.
        /// </summary>
        public void Delete(Int32 index)
        {
            m_arrayList.RemoveAt(index);
        }
        public void Clear()
        {
            m_arrayList.Clear();
        }
    }
}
