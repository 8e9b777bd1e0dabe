/*
 * Built-up section with the I-section dimensions d, bf, tw, tf, k and k1 plus a spacing s.
 * ISteelSections.AddI2CSection sets these from its arguments, in the same order.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("06B7533A-8C0D-439D-9DA6-8AD353561B71")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelI2CSection : ISteelBuiltUpSection, ISteelSection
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
        [DispId(106)]
        double s { get; }
    }
}
