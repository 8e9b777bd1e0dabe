/*
 * Section described by two sets of four read-only dimensions, one set prefixed W and one prefixed
 * C. Each set gives depth, flange width, web thickness and flange thickness, in the parameter
 * order of AddIWithChannelCapSection.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("0772C010-4EF0-4ACD-94C6-8E7A0F349061")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelIWithChannelCapSection : ISteelSection
    {
        [DispId(100)]
        double Wd { get; }
        [DispId(101)]
        double Wbf{ get; }
        [DispId(102)]
        double Wtw { get; }
        [DispId(103)]
        double Wtf { get; }
        [DispId(104)]
        double Cd { get; }
        [DispId(105)]
        double Cbf { get; }
        [DispId(106)]
        double Ctw { get; }
        [DispId(107)]
        double Ctf { get; }
    }    
}
