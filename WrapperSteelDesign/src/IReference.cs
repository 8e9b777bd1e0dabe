/*
 * A single reference with a read-only integer Value; GetInterface, hidden from COM, returns the
 * library reference.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("2E24517B-81EF-44B3-8E6B-A2ABE503C13F")]
    public interface IReference
    {

        int Value { get; }

        [ComVisible(false)]
        SteelDesignLibrary.References.IReference GetInterface();
    }
}
