/*
 * Forwards seismic design-code queries to a library object. Each method passes its arguments
 * unchanged and in the same order, then returns the library's number. The section-class queries
 * also cast the library enum to the wrapper enum by value. The wrapper holds nothing beyond the
 * library reference and adds no validation. Zero, negative or NaN inputs reach the library as
 * given, and any exception the library throws propagates to the caller.
 */
namespace WrapperCSASteelDesign
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class CISeismicDesignCode09 : WrapperCSASteelDesign.ITypeCast, WrapperCSASteelDesign.ISeismicDesignCode09
	{
		public CISeismicDesignCode09(CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode.ISeismicDesignCode09 ISeismicDesignCode09)
		{
			this.mISeismicDesignCode09 = ISeismicDesignCode09;
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode.ISeismicDesignCode09 GetInterface()
		{
			return this.mISeismicDesignCode09;
		}

		/// <summary>
		/// All five arguments go to the library in declared order. Swapping two of these same-typed
		/// doubles at a call site still compiles, so the caller must keep the order right.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.U2(double SumCf, double SumVf, double Deltaf, double h, double Rd)
		{
			return this.mISeismicDesignCode09.U2(SumCf, SumVf, Deltaf, h, Rd);
		}

		/// <summary>
		/// Fy and Ry are forwarded in that order, with no check here.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.ProbableYieldStress(double Fy, double Ry)
		{
			return this.mISeismicDesignCode09.ProbableYieldStress(Fy, Ry);
		}

		/// <summary>
		/// Takes no argument, so the result depends only on the library object.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.MaterialRy()
		{
			return this.mISeismicDesignCode09.MaterialRy();
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.MinimumProbableYieldStress()
		{
			return this.mISeismicDesignCode09.MinimumProbableYieldStress();
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.MaximumProbableYieldStressForHSS()
		{
			return this.mISeismicDesignCode09.MaximumProbableYieldStressForHSS();
		}

		/// <summary>
		/// This and the next four section-class methods cast the library enum to ESectionClass by
		/// integer value, so both enums must keep matching numeric values. The five methods differ
		/// only in which library method they call.
		/// </summary>
		WrapperCSASteelDesign.ESectionClass WrapperCSASteelDesign.ISeismicDesignCode09.SeismicDesignSectionClassForDuctileMomentFrameBeam()
		{
			return (WrapperCSASteelDesign.ESectionClass)this.mISeismicDesignCode09.SeismicDesignSectionClassForDuctileMomentFrameBeam();
		}

		WrapperCSASteelDesign.ESectionClass WrapperCSASteelDesign.ISeismicDesignCode09.SeismicDesignSectionClassForDuctileMomentFrameColumn()
		{
			return (WrapperCSASteelDesign.ESectionClass)this.mISeismicDesignCode09.SeismicDesignSectionClassForDuctileMomentFrameColumn();
		}

		WrapperCSASteelDesign.ESectionClass WrapperCSASteelDesign.ISeismicDesignCode09.SeismicDesignSectionClassForModeratelyDuctileMomentFrameBeam()
		{
			return (WrapperCSASteelDesign.ESectionClass)this.mISeismicDesignCode09.SeismicDesignSectionClassForModeratelyDuctileMomentFrameBeam();
		}

		WrapperCSASteelDesign.ESectionClass WrapperCSASteelDesign.ISeismicDesignCode09.SeismicDesignSectionClassForLimitedDuctilityMomentFrameBeam()
		{
			return (WrapperCSASteelDesign.ESectionClass)this.mISeismicDesignCode09.SeismicDesignSectionClassForLimitedDuctilityMomentFrameBeam();
		}

		WrapperCSASteelDesign.ESectionClass WrapperCSASteelDesign.ISeismicDesignCode09.SeismicDesignSectionClassForLimitedDuctilityMomentFrameColumn()
		{
			return (WrapperCSASteelDesign.ESectionClass)this.mISeismicDesignCode09.SeismicDesignSectionClassForLimitedDuctilityMomentFrameColumn();
		}

		/// <summary>
		/// The three arguments are forwarded as given; LcrForModeratelyDuctileFrame below takes the
		/// same three in the same order.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.LcrForDuctileFrame(double Fy, double ry, double k)
		{
			return this.mISeismicDesignCode09.LcrForDuctileFrame(Fy, ry, k);
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.LcrForModeratelyDuctileFrame(double Fy, double ry, double k)
		{
			return this.mISeismicDesignCode09.LcrForModeratelyDuctileFrame(Fy, ry, k);
		}

		/// <summary>
		/// A and Fy are passed straight through. No unit conversion takes place in the wrapper.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.MaximumFactoredAxialLoadForDuctileMomentFrames(double A, double Fy)
		{
			return this.mISeismicDesignCode09.MaximumFactoredAxialLoadForDuctileMomentFrames(A, Fy);
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.MaximumFactoredAxialLoadForModeratelyDuctileMomentFrames(double A, double Fy)
		{
			return this.mISeismicDesignCode09.MaximumFactoredAxialLoadForModeratelyDuctileMomentFrames(A, Fy);
		}

		/// <summary>
		/// The two maximum-slenderness methods take no argument and return the library's values
		/// directly.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.MaximumSlendernessRatio()
		{
			return this.mISeismicDesignCode09.MaximumSlendernessRatio();
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.MaximumSlendernessRatioForHSS()
		{
			return this.mISeismicDesignCode09.MaximumSlendernessRatioForHSS();
		}

		/// <summary>
		/// The member slenderness ratio passed in is forwarded unchanged.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.MaximumSlendernessRatioOfIndividualPart(double MemberSlendernessRatio)
		{
			return this.mISeismicDesignCode09.MaximumSlendernessRatioOfIndividualPart(MemberSlendernessRatio);
		}

		/// <summary>
		/// Each width-to-thickness method takes only Fy and returns the library's limit for its
		/// shape.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.MaxWidthToThicknessRatioForRectangularHSS(double Fy)
		{
			return this.mISeismicDesignCode09.MaxWidthToThicknessRatioForRectangularHSS(Fy);
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.MaxWidthToThicknessRatioForCircularHSS(double Fy)
		{
			return this.mISeismicDesignCode09.MaxWidthToThicknessRatioForCircularHSS(Fy);
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.MaxWidthToThicknessRatioForAngles(double Fy)
		{
			return this.mISeismicDesignCode09.MaxWidthToThicknessRatioForAngles(Fy);
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.MaxWidthToThicknessRatioForT2LInMinorAxis(double Fy)
		{
			return this.mISeismicDesignCode09.MaxWidthToThicknessRatioForT2LInMinorAxis(Fy);
		}

		/// <summary>
		/// kL_r, MaxRatio1 and MaxRatio2 are forwarded in order. The wrapper does not require
		/// MaxRatio1 and MaxRatio2 to be in any particular order.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.MaxWidthToThicknessRatioForIntermediateRange(double kL_r, double MaxRatio1, double MaxRatio2)
		{
			return this.mISeismicDesignCode09.MaxWidthToThicknessRatioForIntermediateRange(kL_r, MaxRatio1, MaxRatio2);
		}

		/// <summary>
		/// The three probable-resistance methods take A first, then Ry, then Fy. The two
		/// compressive ones add Cr last.
		/// </summary>
		double WrapperCSASteelDesign.ISeismicDesignCode09.ProbableTensileResistance(double A, double Ry, double Fy)
		{
			return this.mISeismicDesignCode09.ProbableTensileResistance(A, Ry, Fy);
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.ProbableCompressiveResistance(double A, double Ry, double Fy, double Cr)
		{
			return this.mISeismicDesignCode09.ProbableCompressiveResistance(A, Ry, Fy, Cr);
		}

		double WrapperCSASteelDesign.ISeismicDesignCode09.ProbablePostBucklingCompressiveResistance(double A, double Ry, double Fy, double Cr)
		{
			return this.mISeismicDesignCode09.ProbablePostBucklingCompressiveResistance(A, Ry, Fy, Cr);
		}

		/// <summary>
		/// Returns the same library object as GetInterface, typed as object.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false)]
		public object GetOriginalObject()
		{
			return this.mISeismicDesignCode09;
		}

		private CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode.ISeismicDesignCode09 mISeismicDesignCode09;
	}
}
