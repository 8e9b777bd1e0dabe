/*
 * Base of ICapacity: a read-only Value with its References; GetInterface, hidden from COM, returns
 * the library object.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("9C6C7A94-30F5-4AFE-B23F-C6EC13AA30D7")]
    public interface IIntermediateResult
    {

        double Value { get; }

        IReferences References { get; }

        [ComVisible(false)]
        SteelDesignLibrary.IIntermediateResult GetInterface();
    }
}
