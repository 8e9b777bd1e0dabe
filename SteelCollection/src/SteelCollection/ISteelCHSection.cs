/*
 * Section with external diameter D and thickness t, both read-only and set by
 * ISteelSections.AddCHSection. All ISteelSection properties and methods also apply to it.
 */
using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("9BC1C1DF-AB4B-4D16-969E-C02DC7153E1B")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelCHSection : ISteelSection
    {
        /// <summary>
        /// External diameter.
        /// </summary>
        [DispId(100)]
        double D { get; }

        /// <summary>
        /// Thickness.
        /// </summary>
        [DispId(101)]
        double t { get; }  
    }    
}
