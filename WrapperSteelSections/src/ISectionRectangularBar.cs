/*
 * Adds only read-only d and b to ISection, with GetInterface narrowed to
 * SteelSectionsLibrary.ISectionRectangularBar.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("B1A7E96F-206A-43E0-980B-74C30F8F2F08")]
    public interface ISectionRectangularBar : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionRectangularBar GetInterface();

        double d { get; }

        double b { get; }
    }
}
