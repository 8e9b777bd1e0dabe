/*
 * Collection of design forces. Add creates and returns a new entry, so callers set its properties
 * after calling Add instead of passing one in.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [
        ComVisible(true),
        Guid("83EAE1E9-EDAE-4EDC-8A1B-194DEC00B3DC"),
        InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IAISCDesignForces
    {
        [DispId(1)]
        [ComVisible(true)]
        void Reset();
        [DispId(2)]
        [ComVisible(true)]
        int Count { get; }
        [DispId(3)]
        [ComVisible(true)]
        IAISCDesignForce this[int Index] { get; }
        [DispId(4)]
        [ComVisible(true)]
        IAISCDesignForce Add();
    }
}
