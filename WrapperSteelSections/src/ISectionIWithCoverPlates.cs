/*
 * Combines ISectionBuiltUp and ISection with read-only d, bf, tw and tf plus two extra pairs, b1
 * with t1 and b2 with t2; GetInterface returns SteelSectionsLibrary.ISectionIWithCoverPlates.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("6D79DFD9-A94A-409B-86D7-608A799CA3C6")]
    public interface ISectionIWithCoverPlates : WrapperSteelSections.ISectionBuiltUp, WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionIWithCoverPlates GetInterface();

        double d { get; }

        double bf { get; }

        double tw { get; }

        double tf { get; }

        double b1 { get; }

        double t1 { get; }

        double b2 { get; }

        double t2 { get; }
    }
}
