/*
 * Read-only indexer from an integer index to an ICapacityList, implemented by
 * CICriticalCapacityPerForce.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("37006C4B-AD70-4972-B28A-3408259567DC")]
    public interface ICriticalCapacityPerForce
    {
        ICapacityList this[int Index] { get; }
        [ComVisible(false)]
        SteelDesignLibrary.ICriticalCapacityPerForce GetInterface();
    }
}
