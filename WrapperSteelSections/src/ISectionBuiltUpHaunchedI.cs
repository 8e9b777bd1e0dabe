/*
 * Extends ISectionBuiltUpI with read-only dBot and twBot; listing ISectionBuiltUp and ISection
 * again changes nothing in C#, since ISectionBuiltUpI already inherits both.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("CC16740D-ABBA-4629-AED7-A5CA10795F56")]
    public interface ISectionBuiltUpHaunchedI : ISectionBuiltUpI, WrapperSteelSections.ISectionBuiltUp, WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionBuiltUpHaunchedI GetInterface();

        double dBot { get; }

        double twBot { get; }
    }
}
