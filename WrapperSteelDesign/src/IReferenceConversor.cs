/*
 * Turns a reference ID into text; CIReferenceConversor implements ToString(int) explicitly and
 * leaves object.ToString() unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace WrapperSteelDesign
{
    [Guid("E0B39F42-888B-41C3-9402-3B9A92FB5611")]
    public interface IReferenceConversor
    {
        string ToString(int ReferenceID);

        [ComVisible(false)]
        SteelDesignLibrary.References.IReferenceConversor GetInterface();
    }
}
