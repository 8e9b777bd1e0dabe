/*
 * Dual COM interface for a settable force triple P, Mxx and Myy, plus read-only Alpha and Mu
 * values.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Surface
{
    [Guid("8C32ED13-9601-4793-B8DE-D75B4FB00AAF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IForceBase
    {
        double P { get; set; }
        double Mxx { get; set; }
        double Myy { get; set; }
        double Alpha { get; }
        double Mu { get; }
    }
}
