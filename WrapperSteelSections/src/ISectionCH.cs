/*
 * Adds only read-only D and t to ISection; GetInterface returns SteelSectionsLibrary.ISectionCH to
 * .NET callers.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("B1FD0DED-04DE-45E9-8C1A-EBAAB5A12918")]
    public interface ISectionCH : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionCH GetInterface();

        double D { get; }

        double t { get; }
    }
}
