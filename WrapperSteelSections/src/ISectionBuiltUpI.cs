/*
 * Unlike ISectionI, bf and tf each come as separate Top and Bot values, all read-only, alongside d
 * and tw; ISectionBuiltUpHaunchedI builds on this interface.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("D865132E-47A6-434F-A2E0-87B3B7F8B296")]
    public interface ISectionBuiltUpI : WrapperSteelSections.ISectionBuiltUp, WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionBuiltUpI GetInterface();

        double d { get; }

        double bfTop { get; }

        double bfBot { get; }

        double tw { get; }

        double tfTop { get; }

        double tfBot { get; }
    }
}
