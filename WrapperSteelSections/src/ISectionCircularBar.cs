/*
 * Adds a single read-only value, d, to ISection, with GetInterface narrowed to
 * SteelSectionsLibrary.ISectionCircularBar.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("B519B17E-D3FB-44CF-8840-76080C79717D")]
    public interface ISectionCircularBar : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionCircularBar GetInterface();

        double d { get; }
    }
}
