/*
 * Extends IForceBase with a read-only integer UID and a Description string.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Surface
{
    [Guid("723058FD-5CD8-4014-B0CF-F289FF2DCC59")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IForceData : IForceBase
    {
        int UID { get; }
        string Description { get; }
    }
}
