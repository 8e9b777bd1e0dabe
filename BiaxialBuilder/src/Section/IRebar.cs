/*
 * Dual COM interface for one placed bar: X and Y position, a settable Bar, and rotation from a
 * cosine and sine pair.
 */
using System;
using System.Runtime.InteropServices;
using WrapperUnitConversions;

namespace BiaxialInteraction.Section
{
    [Guid("B6A02A72-9702-46ef-80E8-79056783237B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IRebar
    {
        void Rotate(double CosA, double SinA);
        double X { get; }
        double Y { get; }
        IBar Bar { get;  set; }
    }
}
