/*
 * Contract that CICapacities implements: both properties are read-only, and GetInterface, hidden
 * from COM, unwraps the library object for .NET callers.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("B7C4DF99-C473-4BAE-AEFF-CCA82B2F4A6A")]
    public interface ICapacities
    {
        ICapacityList Critical { get; }

        ICriticalCapacityPerForce CriticalPerForce { get; }

        [ComVisible(false)]
        SteelDesignLibrary.ICapacities GetInterface();
    }
}
