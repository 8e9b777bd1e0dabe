/*
 * T section, created by ISteelSections.AddTSection. It has the same six read-only dimensions as
 * ISteelISection (d, bf, tw, tf, k, k1) and the same parameter order.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("EECEDD3B-1917-4C46-BBD8-9A38EBA17A26")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelTSection : ISteelSection
    {
        [DispId(100)]
        double d { get; }
        [DispId(101)]
        double bf { get; }
        [DispId(102)]
        double tw { get; }
        [DispId(103)]
        double tf { get; }
        [DispId(104)]
        double k { get; }
        [DispId(105)]
        double k1 { get; }  
    }    
}
