/*
 * Add-only reference list: AddReference takes a reference and an EPriority, which the
 * implementation casts to the library enum.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("3D7A2DF9-ACD0-4441-9E6F-58728AD37608")]
    public interface IReferenceList
    {
        void AddReference(int Reference,EPriority Priority);

        [ComVisible(false)]
        SteelDesignLibrary.References.IReferenceList GetInterface();
    }
}
