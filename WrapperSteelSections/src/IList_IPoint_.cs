/*
 * Gives COM clients an IList-like point collection whose signatures use the wrapper IPoint;
 * unqualified IPoint means WrapperSteelSections.IPoint here, because types of the enclosing
 * namespace are found before the using directive.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("FD0012B9-DA9F-4BB2-8DE0-FC93955D65CA")]
    public interface IList_IPoint_
    {
        /// <summary>
        /// Hidden from COM, because a generic IList cannot be expressed there; .NET callers get the
        /// library's own point list.
        /// </summary>
        [ComVisible(false)]
        IList<SteelSectionsLibrary.IPoint> GetInterface();

        IPoint this[int Index] { get; set; }

        int Count { get; }

        bool IsReadOnly { get; }

        int IndexOf(IPoint Item);
        void Insert(int Index, IPoint Item);
        void RemoveAt(int Index);
        void Add(IPoint Item);
        void Clear();
        bool Contains(IPoint Item);
        bool Remove(IPoint Item);
    }
}
