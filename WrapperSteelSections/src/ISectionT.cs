/*
 * Adds read-only d, bf, tw, tf, k and k1 to ISection, matching ISectionI member for member;
 * GetInterface returns SteelSectionsLibrary.ISectionT.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("DAF1896A-2836-420A-A68A-199F44C6D264")]
    public interface ISectionT : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionT GetInterface();

        double d { get; }

        double bf { get; }

        double tw { get; }

        double tf { get; }

        double k { get; }

        double k1 { get; }
    }
}
