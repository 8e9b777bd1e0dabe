/*
 * Read-only indexed collection of IForceResult entries that also exposes three critical entries,
 * for Mu_Mn, Pu_Pn and Ratio, each paired with an integer index property.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Surface
{
    [Guid("09CC6EB8-F3E0-4610-ABC5-A5AF749AA6D5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICurveForcesResult
    {
        int CriticalMu_MnIndex { get; }
        IForceResult CriticalMu_Mn { get; }
        int CriticalPu_PnIndex { get; }
        IForceResult CriticalPu_Pn { get; }
        int CriticalRatioIndex { get; }
        IForceResult CriticalRatio { get; }
        int Count { get; }
        IForceResult this[int Index] { get; }
    }
}
