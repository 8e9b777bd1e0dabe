/*
 * Declares the COM contracts for an int list, a fixed-length double array and a double that may be
 * empty. Each interface has a fixed Guid, so COM clients bind to a stable identity. Each
 * GetInterface is hidden from COM, so only .NET code can reach the underlying collection.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSystem
{
    [Guid("0B5A1072-1272-4093-89EF-D194F3A8E75A")]
    public interface IList_int_
    {
        [ComVisible(false)]
        System.Collections.Generic.IList<int> GetInterface();
        int this[int Index]
        {
            get;
            set;
        }
        void Insert(int Index, int Item);
        int IndexOf(int Item);
        void RemoveAt(int Index);
        int Count
        {
            get;
        }
        bool IsReadOnly
        {
            get;
        }
        void Add(int Item);
        void Clear();
        bool Contains(int Item);
        bool Remove(int Item);
    }

    [Guid("761A59F3-2ED6-4D3F-AFB4-32852B1884A0")]
    public interface double_Array
    {
        [ComVisible(false)]
        double[] GetInterface();
        double this[int Index]
        {
            get;
            set;
        }
        /// <summary>
        /// This is fixed once the array is created, because the contract offers no way to resize.
        /// </summary>
        int Length
        {
            get;
        }
    }

    [Guid("D779C63B-6618-415C-8BF1-8BEA8D0673FE")]
    public interface INullableDouble
    {
        double Value
        {
            get;
            set;
        }
        bool HasValue
        {
            get;
        }
        void Clear();
    }
}
