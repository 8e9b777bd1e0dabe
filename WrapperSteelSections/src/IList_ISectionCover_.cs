/*
 * Mirrors the IList<T> members for section covers (indexer, Count, IsReadOnly, insert, remove,
 * search, clear) with wrapper ISectionCover items, as returned by CoversBottom and CoversTop of
 * ISectionIWeldedWithCoverPlates.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("58DC71FE-F0C6-46C9-9D15-E8ABE5669408")]
    public interface IList_ISectionCover_
    {
        /// <summary>
        /// Kept out of COM because the return type is generic; .NET code uses it to reach the
        /// underlying library list.
        /// </summary>
        [ComVisible(false)]
        IList<SteelSectionsLibrary.ISectionCover> GetInterface();

        ISectionCover this[int Index] { get; set; }

        int Count { get; }

        bool IsReadOnly { get; }

        int IndexOf(ISectionCover Item);
        void Insert(int Index, ISectionCover Item);
        void RemoveAt(int Index);
        void Add(ISectionCover Item);
        void Clear();
        bool Contains(ISectionCover Item);
        bool Remove(ISectionCover Item);
    }
}
