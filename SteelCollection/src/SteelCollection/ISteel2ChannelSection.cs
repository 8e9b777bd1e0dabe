/*
 * Section made of two channels, returned by ISteelSections.Add2ChannelSection; its read-only d,
 * bf, tf, tw, s and ChannelBackToBack values are the arguments passed there, in the same order.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("08413FFB-024E-4cf3-A475-811ECE7890D0")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteel2ChannelSection : ISteelBuiltUpSection, ISteelSection
    {
        [DispId(100)]
        double d { get; }
        [DispId(101)]
        double bf { get; }
        [DispId(102)]
        double tf { get; }
        [DispId(103)]
        double tw { get; }
        [DispId(104)]
        double s { get; }
        [DispId(105)]
        EChannelBackToBack ChannelBackToBack { get; }
    }
}
