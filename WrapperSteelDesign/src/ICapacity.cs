/*
 * Extends IIntermediateResult with Demand and Ratio; its GetInterface, hidden from COM, returns
 * the library ICapacity type.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("2656BD1E-E6B0-424F-93BC-3F91AAD26EA1")]
    public interface ICapacity: IIntermediateResult
    {

        double Demand { get; }

        double Ratio { get; }

        [ComVisible(false)]
        SteelDesignLibrary.ICapacity GetInterface();
    }
}
