using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    /// <summary>
    /// Built-up box shaped element, different thickness flanges but same thickness webs.
    /// </summary>
    [Guid("5E83950E-1494-4ECA-BAD8-413C1396A6D4")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelBuiltUpBoxShapedSection : ISteelBuiltUpSection, ISteelSection
    {
        /// <summary>
        /// Height of the section.
        /// </summary>
        [DispId(1)]
        double H { get; }

        /// <summary>
        /// Width of the section.
        /// </summary>
        [DispId(2)]
        double B { get; }

        /// <summary>
        /// Top flange thickness.
        /// </summary>
        [DispId(3)]
        double tfTop { get; }

        /// <summary>
        /// Bottom flange thickness.
        /// </summary>
        [DispId(4)]
        double tfBot { get; }

        /// <summary>
        /// Webs thickness.
        /// </summary>
        [DispId(5)]
        double tw { get; }
    }    
}
