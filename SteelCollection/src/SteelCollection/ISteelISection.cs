using System;
using System.Runtime.InteropServices;

namespace SteelCollection
{
    [Guid("15171D50-1C88-4334-8763-1FEAEAEC1AFE")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ISteelISection : ISteelSection
    {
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
        /// Read-only; it is set only through AddISection.
        /// </summary>
        [DispId(105)]
        double k1 { get; }  
    }    
}
