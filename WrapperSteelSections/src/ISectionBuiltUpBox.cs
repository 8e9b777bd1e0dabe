/*
 * Combines ISectionBuiltUp and ISection, adding read-only H, B, tfTop, tfBot and tw; the new
 * GetInterface hides both inherited ones and returns SteelSectionsLibrary.ISectionBuiltUpBox.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("292BC06D-6FA6-42B6-95F8-15B72D4A7FE4")]
    public interface ISectionBuiltUpBox : WrapperSteelSections.ISectionBuiltUp, WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionBuiltUpBox GetInterface();

        double H { get; }

        double B { get; }

        double tfTop { get; }

        double tfBot { get; }

        double tw { get; }
    }
}
