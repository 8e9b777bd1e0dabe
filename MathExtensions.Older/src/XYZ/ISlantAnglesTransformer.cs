/*
 * Declares a COM-exposed dual interface that turns a point, given as three doubles or as an Ixyz,
 * into a new Ixyz, with YZ and XY variants and an inverse.
 */
using System;

using System.Runtime.InteropServices;

namespace MathExtensions.XYZ
{
    [InterfaceType(ComInterfaceType.InterfaceIsDual), ComVisible(true)]
    [Guid("95141CD0-2A4A-4BEC-B725-E46A64020538")]
    public interface ISlantAnglesTransformer
    {
        /// <summary>
        /// Each overload carries its own DispId so late-bound IDispatch callers can tell them
        /// apart.
        /// </summary>
        [DispId(1)]
        Ixyz Transform(double X, double Y, double Z);
        [DispId(2)]
        Ixyz Transform(Ixyz Point);
        [DispId(3)]
        Ixyz TransformYZ(double X, double Y, double Z);
        [DispId(4)]
        Ixyz TransformYZ(Ixyz Point);
        [DispId(5)]
        Ixyz TransformXY(double X, double Y, double Z);
        [DispId(6)]
        Ixyz TransformXY(Ixyz Point);
        [DispId(7)]
        ISlantAnglesTransformer Inverted();
    }
}
