/*
 * Read-only dual COM interface for a point given by X and Y values.
 */
using System;
using System.Runtime.InteropServices;

namespace BiaxialInteraction.Section
{
    [Guid("7A25B5E3-AD83-4042-B7D3-E70FF741099B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IXY
    {
        double X { get; }
        double Y { get; }
    }
}
