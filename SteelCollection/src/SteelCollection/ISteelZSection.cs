using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    /// <summary>
    /// Z brace; both flanges share bf and tf, so only a symmetric Z can be described.
    /// </summary>
    [Guid("E037D69D-AE30-4FBF-B54D-032AA9DBCC1E")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelZSection : ISteelSection
    {
        /// <summary>
        /// Depth of the Z-brace.
        /// </summary>
        [DispId(100)]
        double d { get; }

        /// <summary>
        /// Top and bottom brace flanges width.
        /// </summary>
        [DispId(101)]
        double bf { get; }
        
        /// <summary>
        /// Webs thickness.
        /// </summary>
        [DispId(102)]
        double tw { get; }

        /// <summary>
        /// Top and bottom brace flanges thickness.
        /// </summary>
        [DispId(103)]
        double tf { get; }

     

    }    
}
