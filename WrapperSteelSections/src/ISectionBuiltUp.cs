/*
 * Holds what the built-up shapes share: a settable SnugTightBoltedConnectors flag and A, plus two
 * read-only ISectionBuiltUpProperties objects. It does not extend ISection, so shape interfaces
 * inherit both.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("1C0FCE1F-881B-4143-8CDA-517A771C2B85")]
    public interface ISectionBuiltUp
    {
        [ComVisible(false)]
        SteelSectionsLibrary.ISectionBuiltUp GetInterface();

        bool SnugTightBoltedConnectors { set; get; }

        double A { set; get; }

        ISectionBuiltUpProperties BuiltUpPropertiesr { get; }
        ISectionBuiltUpProperties BuiltUpPropertiest { get; }
    }
}
