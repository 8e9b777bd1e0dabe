/*
 * Declares a COM-visible dual interface exposing a point's x, y and z coordinates as read-only
 * doubles.
 */
using System;

using System.Runtime.InteropServices;


namespace MathExtensions.XYZ
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    [Guid("7AB1731C-919A-4435-A4D4-EB7067F18984")]
    public interface Ixyz
    {
        [DispId(1)]
        double x { get; }
        [DispId(2)]
        double y { get; }
        [DispId(3)]
        double z { get; }
    }
}
