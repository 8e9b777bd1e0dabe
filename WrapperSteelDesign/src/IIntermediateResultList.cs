/*
 * Read-write indexed list of intermediate results, implemented by CIIntermediateResultList;
 * setting an item stores that item's unwrapped library object.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("6CFFF01B-C6E8-4878-AB83-89A9A36297D8")]
    public interface IIntermediateResultList
    {
        IIntermediateResult this[int Index] { get; set; }

        [ComVisible(false)]
        SteelDesignLibrary.IIntermediateResultList GetInterface();
    }
}
