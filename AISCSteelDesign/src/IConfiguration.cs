/*
 * Exposes Version as a double, so clients compare it numerically rather than as text.
 */
using System;
using System.Runtime.InteropServices;

namespace AISCSteelDesign
{
    [Guid("B8E51603-BA6C-4ba3-AC59-B1AE41720D46"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IConfiguration
    {
        [DispId(1)]
        [ComVisible(true)]
        double Version { get; }
    }
}
