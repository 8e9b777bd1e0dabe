/*
 * Inherits ISectionBuiltUp and ISection and exposes the same read-only d, bf, tw, tf, k and k1 as
 * ISectionI, plus s; GetInterface returns SteelSectionsLibrary.ISectionI2C.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("FBE45D99-665B-4EC7-8FA6-02C0B9C30D31")]
    public interface ISectionI2C : WrapperSteelSections.ISectionBuiltUp, WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionI2C GetInterface();

        double d { get; }

        double bf { get; }

        double tw { get; }

        double tf { get; }

        double k { get; }

        double k1 { get; }

        double s { get; }
    }
}
