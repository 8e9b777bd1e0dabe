/*
 * Adds read-only d, bf, tw, tf, k and k1 to ISection; the new GetInterface hides the base one and
 * returns SteelSectionsLibrary.ISectionI.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("6E402C71-CA4D-44E2-BAF8-9F8F5234DFE8")]
    public interface ISectionI : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionI GetInterface();

        double d { get; }

        double bf { get; }

        double tw { get; }

        double tf { get; }

        double k { get; }

        double k1 { get; }
    }
}
