/*
 * Read-only dual COM interface for a grid of IForceLimit points addressed by theta and force
 * indices, exposing both counts and the minimum and maximum of P, Mxx and Myy.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Surface
{
    [Guid("F899B494-C7A1-4aa7-922E-438E3FE85FA7")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISurfaceForcesLimit
    {
        double MaxP { get; }
        double MaxMxx { get; }
        double MaxMyy { get; }
        double MinP { get; }
        double MinMxx { get; }
        double MinMyy { get; }
        int ThetaCount { get; }
        int ForceCount { get; }
        IForceLimit this[int ThetaIndex, int ForceIndex] { get; }
    }
}
