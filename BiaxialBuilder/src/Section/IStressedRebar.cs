/*
 * Dual COM interface pairing an IRebar with a read-only Stress value.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    [Guid("A318306C-C59C-41b6-B46A-AC15FA15F16F")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IStressedRebar
    {
        double Stress { get; }
        IRebar Rebar { get; }
    }
}
