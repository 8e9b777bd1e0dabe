/*
 * Read-only indexed collection of IForceLimit entries with a Count, exposed as a dual COM
 * interface.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Surface
{
    [Guid("0A906B9D-FD8E-4948-8A9B-C937F776FDD8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ICurveForcesLimit
    {
        int Count { get; }
        IForceLimit this[int Index] { get; }
    }
}
