/*
 * Same shape as IAISCDesignForces but holds plain IForce entries. Add returns the new entry for
 * the caller to fill.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [
    ComVisible(true),
    Guid("550BCE92-7ACD-4A0E-A1D7-5B5E8DA2DE4A"),
    InterfaceType(ComInterfaceType.InterfaceIsDual)
    ]
    public interface IForces
    {
        [DispId(1)]
        [ComVisible(true)]
        void Reset();
        [DispId(2)]
        [ComVisible(true)]
        int Count { get; }
        [DispId(3)]
        [ComVisible(true)]
        IForce this[int Index] { get; }
        [DispId(4)]
        [ComVisible(true)]
        IForce Add();
    }
}
