using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("AAF3799C-67AC-4FE3-A37C-CFA373A95004")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelBuiltUpISection : ISteelBuiltUpSection, ISteelSection
    {
        /// <summary>
        /// DispIds start at 1, overlapping the base interface ids; renumbering would break compiled
        /// dispatch clients.
        /// </summary>
        [DispId(1)]
        double d { get; }
        [DispId(2)]
        double bfTop { get; }
        [DispId(3)]
        double bfBot { get; }
        [DispId(4)]
        double tw { get; }
        [DispId(5)]
        double tfTop { get; }
        [DispId(6)]
        double tfBot { get; }
    }    
}
