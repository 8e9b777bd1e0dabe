/*
 * Wraps a library point for COM: R and T are read-only, FilletRadious can be set, and GetInterface
 * returns the library point for .NET callers.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("DC0CA2D5-23F8-4532-B90C-16175E01A0E4")]
    public interface IPoint
    {
        [ComVisible(false)]
        SteelSectionsLibrary.IPoint GetInterface();

        double R { get; }

        double T { get; }

        double FilletRadious { get; set; }
    }
}
