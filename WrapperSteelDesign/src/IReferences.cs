/*
 * Read-only reference collection implemented by CIReferences: Count, an indexer, text forms and
 * the higher reference; nothing here adds, removes or replaces an entry.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("FDF4294A-636D-4A78-A14F-F9D52BAC0696")]
    public interface IReferences
    {
        string ToText(int Index);

        int Count { get; }

        string ToTextSeparatedByComma();

        string HigherReferenceToText();

        IReference this[int Index] { get; }

        IReference HigherReferenceItem();

        [ComVisible(false)]
        SteelDesignLibrary.References.IReferences GetInterface();
    }
}
