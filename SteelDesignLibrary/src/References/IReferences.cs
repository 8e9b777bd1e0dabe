/*
 * Indexed read-only reference collection with text for one item, for all items separated by
 * commas, and for the item reported as higher.
 */
using System;
namespace SteelDesignLibrary.References
{
    public interface IReferences
    {
        int Count
        {
            get;
        }
        IReference this[int Index]
        {
            get;
        }
        string ToText(int Index);
        string ToTextSeparatedByComma();
        string HigherReferenceToText();
        IReference HigherReferenceItem();
    }
}
