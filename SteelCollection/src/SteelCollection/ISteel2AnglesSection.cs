/*
 * Section made of two angles, returned by ISteelSections.Add2AnglesSection; its read-only d, b, t,
 * s, k and LegsBackToBack values are the arguments given to that call.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("C2EB097C-AC3F-4748-8E93-46330F5788F6")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteel2AnglesSection : ISteelBuiltUpSection, ISteelSection
    {
        [DispId(100)]
        double d { get; }
        [DispId(101)]
        double b { get; }     
        [DispId(102)]
        double t { get; }
        [DispId(103)]
        double s { get; }   
        [DispId(104)]
        double k { get; }
        [DispId(105)]
        ELegsBackToBack LegsBackToBack { get; }
    }
}
