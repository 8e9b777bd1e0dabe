/*
 * Declares the COM-facing contract for a seismic design code object. It holds calculation methods
 * that take and return plain doubles, and section-class queries that return ESectionClass values.
 * GetInterface gives .NET callers the matching CSASteelDesignLibrary interface and is hidden from
 * COM, so COM clients use only the other members. The fixed Guid is the interface identity that
 * COM clients bind to.
 */
using System;
using WrapperSystem;
using System.Runtime.InteropServices;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;

namespace WrapperCSASteelDesign
{
    /// <summary>
    /// The declaration order of the members sets the COM vtable layout, so add new members at the
    /// end. Reordering them would break existing early-bound clients.
    /// </summary>
    [Guid("68ECA333-CDC7-4D73-978C-089998EF2834")]
    public interface ISeismicDesignCode09
    {
        /// <summary>
        /// Hidden from COM because it returns the library interface, not a COM-visible type; .NET
        /// code calls it to reach the wrapped object directly.
        /// </summary>
        [ComVisible(false)]
        CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode.ISeismicDesignCode09 GetInterface();

        double U2(double SumCf, double SumVf, double Deltaf, double h, double Rd);

        double ProbableYieldStress(double Fy, double Ry);

        double MaterialRy();

        double MinimumProbableYieldStress();

        double MaximumProbableYieldStressForHSS();

        ESectionClass SeismicDesignSectionClassForDuctileMomentFrameBeam();

        ESectionClass SeismicDesignSectionClassForDuctileMomentFrameColumn();

        ESectionClass SeismicDesignSectionClassForModeratelyDuctileMomentFrameBeam();

        ESectionClass SeismicDesignSectionClassForLimitedDuctilityMomentFrameBeam();

        ESectionClass SeismicDesignSectionClassForLimitedDuctilityMomentFrameColumn();

        double LcrForDuctileFrame(double Fy,double ry,double k);

        double LcrForModeratelyDuctileFrame(double Fy, double ry, double k);

        double MaximumFactoredAxialLoadForDuctileMomentFrames(double A, double Fy);

        double MaximumFactoredAxialLoadForModeratelyDuctileMomentFrames(double A, double Fy);

        double MaximumSlendernessRatio();

        double MaximumSlendernessRatioForHSS();

        double MaximumSlendernessRatioOfIndividualPart(double MemberSlendernessRatio);

        double MaxWidthToThicknessRatioForRectangularHSS(double Fy);

        double MaxWidthToThicknessRatioForCircularHSS(double Fy);

        double MaxWidthToThicknessRatioForAngles(double Fy);

        double MaxWidthToThicknessRatioForT2LInMinorAxis(double Fy);

        double MaxWidthToThicknessRatioForIntermediateRange(double kL_r, double MaxRatio1, double MaxRatio2);

        double ProbableTensileResistance(double A,double Ry,double Fy);

        double ProbableCompressiveResistance(double A, double Ry, double Fy,double Cr);

        double ProbablePostBucklingCompressiveResistance(double A, double Ry, double Fy, double Cr);
    }
}
