/*
 * Indexed capacity list with a read-only CriticalForce; as CICapacityList shows, the indexer
 * setter stores the unwrapped library object.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("BB5B68A7-C962-48A7-ABAA-3EF50E30C289")]
    public interface ICapacityList
    {
        ICapacity this[int Index] { get; set; }

        int CriticalForce { get; }

        [ComVisible(false)]
        SteelDesignLibrary.ICapacityList GetInterface();
    }
}
