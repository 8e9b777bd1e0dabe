/*
 * Mirrors the IList<T> members for custom-section segments with wrapper ISectionCustomSegment
 * items, and is the type of ISectionCustom.Segments; the unqualified item type resolves to the
 * wrapper interface, so only GetInterface names the library type in full.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("846A27B6-6698-499C-AF5A-C62E1CC86EE6")]
    public interface IList_ISectionCustomSegment_
    {
        /// <summary>
        /// Not visible to COM, since COM cannot represent the generic IList it returns.
        /// </summary>
        [ComVisible(false)]
        IList<SteelSectionsLibrary.ISectionCustomSegment> GetInterface();

        ISectionCustomSegment this[int Index] { get; set; }

        int Count { get; }

        bool IsReadOnly { get; }

        int IndexOf(ISectionCustomSegment Item);
        void Insert(int Index, ISectionCustomSegment Item);
        void RemoveAt(int Index);
        void Add(ISectionCustomSegment Item);
        void Clear();
        bool Contains(ISectionCustomSegment Item);
        bool Remove(ISectionCustomSegment Item);
    }
}
