/*
 * C section, created by ISteelSections.AddCSection; exposes the same six read-only dimensions as
 * ISteelISection and ISteelTSection: d, bf, tw, tf, k and k1.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("57B4E04E-85D0-445C-8003-347696897CF0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelCSection : ISteelSection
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
