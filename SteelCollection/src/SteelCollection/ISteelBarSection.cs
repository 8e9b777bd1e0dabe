using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    /// <summary>
    /// Solid bar; how d and t are read depends on BarShape.
    /// </summary>
    [Guid("5510FDA4-CAF9-489E-9C58-929B5FD42F20")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelBarSection : ISteelSection
    {
     
        /// <summary>
        /// For an equilateral triangle, d is the width of one side.
        /// For a rectangle, d is the height.
        /// For a circle, d is the diameter.
        /// </summary>     
        [DispId(100)]
        double d { get; }

        /// <summary>
        /// For an equilateral triangle, t is not applicable.
        /// For a rectangle, t is the width.
        /// For a circle, t has no meaning.
        /// </summary>
        [DispId(101)]
        double t { get; }

        /// <summary>
        /// Decides which of the meanings of d and t described above apply, so read it before
        /// interpreting either value.
        /// </summary>
        [DispId(102)]
        EBarShape BarShape { get; }
       
    }


}
