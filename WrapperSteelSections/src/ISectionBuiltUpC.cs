/*
 * Joins ISectionBuiltUp and ISection and adds read-only d, bf, tw and tf; GetInterface is narrowed
 * to SteelSectionsLibrary.ISectionBuiltUpC.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("9ECA2D1F-E9A6-4C6A-A10B-8B9C3BC24F7A")]
    public interface ISectionBuiltUpC : WrapperSteelSections.ISectionBuiltUp, WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionBuiltUpC GetInterface();

        double d { get; }

        double bf { get; }

        double tw { get; }

        double tf { get; }
    }
}
