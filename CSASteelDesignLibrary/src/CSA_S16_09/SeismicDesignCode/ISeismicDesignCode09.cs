/*
 * Contract for the seismic design rules. Its methods return yield stresses, the section classes
 * permitted for each frame ductility and member type, length and axial load limits, slenderness
 * and width-to-thickness limits, and probable resistances.
 */
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
namespace CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode
{
   public interface ISeismicDesignCode09
   {
      double U2(double SumCf, double SumVf, double Deltaf, double h, double Rd);
      double ProbableYieldStress(double Fy, double Ry);
      /// <summary>
      /// MaterialRy takes no arguments, so its value comes from the implementation, while
      /// ProbableYieldStress receives Ry explicitly.
      /// </summary>
      double MaterialRy();
      double MinimumProbableYieldStress();
      double MaximumProbableYieldStressForHSS();
      ESectionClass SeismicDesignSectionClassForDuctileMomentFrameBeam();
      ESectionClass SeismicDesignSectionClassForDuctileMomentFrameColumn();
      ESectionClass SeismicDesignSectionClassForModeratelyDuctileMomentFrameBeam();
      ESectionClass SeismicDesignSectionClassForLimitedDuctilityMomentFrameBeam();
      ESectionClass SeismicDesignSectionClassForLimitedDuctilityMomentFrameColumn();
      double LcrForDuctileFrame(double Fy, double ry, double k);
      double LcrForModeratelyDuctileFrame(double Fy, double ry, double k);
      /// <summary>
      /// The ductility level is fixed by the method name rather than passed as a parameter.
      /// </summary>
      double MaximumFactoredAxialLoadForDuctileMomentFrames(double A, double Fy);
      double MaximumFactoredAxialLoadForModeratelyDuctileMomentFrames(double A, double Fy);
      double MaximumSlendernessRatio();
      double MaximumSlendernessRatioForHSS();
      double MaximumSlendernessRatioOfIndividualPart(double MemberSlendernessRatio);
      double MaxWidthToThicknessRatioForRectangularHSS(double Fy);
      double MaxWidthToThicknessRatioForCircularHSS(double Fy);
      double MaxWidthToThicknessRatioForAngles(double Fy);
      double MaxWidthToThicknessRatioForT2LInMinorAxis(double Fy);
      /// <summary>
      /// Takes a kL_r value and two ratio bounds, unlike the sibling width-to-thickness methods
      /// that take only Fy.
      /// </summary>
      double MaxWidthToThicknessRatioForIntermediateRange(double kL_r, double MaxRatio1, double MaxRatio2);
      double ProbableTensileResistance(double A, double Ry, double Fy);
      /// <summary>
      /// Both compressive resistance methods take the same four inputs, with Cr supplied by the
      /// caller.
      /// </summary>
      double ProbableCompressiveResistance(double A, double Ry, double Fy, double Cr);
      double ProbablePostBucklingCompressiveResistance(double A, double Ry, double Fy, double Cr);
   }
}
