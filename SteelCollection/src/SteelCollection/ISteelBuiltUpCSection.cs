/*
 * Built-up C section, created by ISteelSections.AddBuiltUpCSection from d, bf, tw and tf; unlike
 * ISteelCSection it has no k or k1.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("AB81EF1E-E240-463B-938F-FF23CC563003")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelBuiltUpCSection : ISteelBuiltUpSection, ISteelSection
    {
        [DispId(1)]
        double d { get; }
        [DispId(2)]
        double bf { get; }
        [DispId(3)]
        double tw { get; }
        [DispId(4)]
        double tf { get; }
    }    
}
