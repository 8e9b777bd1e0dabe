/*
 * Adds read-only d, b, t and k to ISection; GetInterface returns SteelSectionsLibrary.ISectionL to
 * .NET callers.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("14068B64-F9B2-40A9-9D49-23FE32573B8A")]
    public interface ISectionL : WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionL GetInterface();

        double d { get; }

        double b { get; }

        double t { get; }

        double k { get; }
    }
}
