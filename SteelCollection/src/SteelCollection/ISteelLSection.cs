/*
 * Single-angle section with read-only height d, width b, thickness t and k, set by
 * ISteelSections.AddLSection. ISteel2AnglesSection exposes the same four values plus a spacing s.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("9C29EBDC-859A-4CF3-BE76-6674BEFE02ED")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelLSection : ISteelSection
    {
        /// <summary>
        /// Height.
        /// </summary>
        [DispId(100)]
        double d { get; }

        /// <summary>
        /// Width.
        /// </summary>
        [DispId(101)]
        double b { get; }

        /// <summary>
        /// Thickness.
        /// </summary>
        [DispId(102)]
        double t { get; }

        [DispId(103)]
        double k { get; }   
    }

    
}
