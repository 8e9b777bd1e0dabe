/*
 * Read-only dual COM interface linking an input IForceData to an IForceLimit from
 * ProjectedPointFromOrigin, along with Mn, Mu_Mn, Pu_Pn, neutral axis depth and Ratio.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Surface
{
    [Guid("C0748717-B659-4a5c-9E26-0D4270167740")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IForceResult
    {
        IForceData ForceData { get; }
        IForceLimit ProjectedPointFromOrigin { get; }
        double Mn { get; }
        double Mu_Mn { get; }
        double Pu_Pn { get; }
        double NeutralAxisDepth { get; }
        double Ratio { get; }
    }
}
