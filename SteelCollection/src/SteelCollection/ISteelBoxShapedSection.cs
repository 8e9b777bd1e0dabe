using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    /// <summary>
    /// Box shaped element, same thickness flanges and webs.
    /// </summary>
    [Guid("77837A28-F7EF-436A-A7D8-6FA9B0F75C12")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelBoxShapedSection : ISteelSection
    {
        /// <summary>
        /// Height of the section.
        /// </summary>
        [DispId(100)]
        double H { get; }

        /// <summary>
        /// Width of the section.
        /// </summary>
        [DispId(101)]
        double B { get; }

        /// <summary>
        /// Flanges thickness.
        /// </summary>
        [DispId(102)]
        double tf { get; }

        /// <summary>
        /// Webs thickness.
        /// </summary>
        [DispId(103)]
        double tw { get; }
    }    
}
