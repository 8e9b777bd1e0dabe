using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("B77A3173-B829-484e-8273-92B233C90F1A")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelICoverPlateSection : ISteelSection
    {
        /// <summary>
        /// It is the depth of the rolled or built-up section
        /// plus twice the thickness of the cover plates.
        /// </summary>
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
        /// <summary>
        /// The plate sizes follow; the top and bottom plates can differ, so the section may be
        /// unsymmetric.
        /// </summary>
        [DispId(105)]
        double k1 { get; }
        
        /// <summary>
        /// Width of the top cover plate.
        /// </summary>
        [DispId(106)]
        double WidthTopPlate { get; }

        /// <summary>
        /// Thickness of the top cover plate.
        /// </summary>
        [DispId(107)]
        double ThkTopPlate { get; }

        /// <summary>
        /// Width of the bot cover plate.
        /// </summary>
        [DispId(108)]
        double WidthBotPlate { get; }

        /// <summary>
        /// Thickness of the bot cover plate.
        /// </summary>
        [DispId(109)]
        double ThkBotPlate { get; }
    }
}
