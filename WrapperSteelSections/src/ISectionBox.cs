/*
 * Adds read-only H, B, tf and tw to ISection; its GetInterface hides the base one and returns
 * SteelSectionsLibrary.ISectionBox.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("0D0681ED-1055-41B2-9871-A9975AA31D5F")]
    public interface ISectionBox : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionBox GetInterface();

        double H { get; }

        double B { get; }

        double tf { get; }

        double tw { get; }
    }
}
