/*
 * Adds read-only d, bf, tw and tf to ISection; GetInterface, hidden from COM, returns
 * SteelSectionsLibrary.ISectionZ.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("0A5FEC16-ECE1-497E-B7EB-3CFC73FECF81")]
    public interface ISectionZ : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionZ GetInterface();

        double d { get; }

        double bf { get; }

        double tw { get; }

        double tf { get; }
    }
}
