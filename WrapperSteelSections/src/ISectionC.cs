/*
 * Adds read-only d, bf, tw, tf, k and k1 to ISection, the same set that ISectionI and ISectionT
 * declare; GetInterface returns SteelSectionsLibrary.ISectionC.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("F2E6577A-4E14-466E-80A6-8FFD744F1611")]
    public interface ISectionC : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionC GetInterface();

        double d { get; }

        double bf { get; }

        double tw { get; }

        double tf { get; }

        double k { get; }

        double k1 { get; }
    }
}
