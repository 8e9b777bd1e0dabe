/*
 * Combines ISectionBuiltUp and ISection with read-only d, b, t, s and k plus LegsBackToBack, an
 * ELegsBackToBack value; GetInterface returns SteelSectionsLibrary.ISectionDoubleAngle.
 */
namespace WrapperSteelSections
{
    using System;
    using System.Runtime.InteropServices;
    using SteelSectionsLibrary;

    [Guid("2E1AE2D2-33DF-479E-99D5-96D75E9BCCF5")]
    public interface ISectionDoubleAngle : WrapperSteelSections.ISectionBuiltUp, WrapperSteelSections.ISection
    {
        [ComVisible(false)]
        new SteelSectionsLibrary.ISectionDoubleAngle GetInterface();

        double d { get; }

        double b { get; }

        double t { get; }

        double s { get; }

        double k { get; }

        ELegsBackToBack LegsBackToBack { get; }
    }
}
