/*
 * Supplies the geometry inputs for an I-shaped member with a cover plate on each flange to the
 * member base class. Each override reads dimensions from the typed section and either computes a
 * plain plate quantity or hands it to the design code. The dimensions are bf, tf and tw, the depth
 * d, the plates b1/t1 and b2/t2, and the centroid shift Tgc. Several results depend on which side
 * is in compression: top cases pair the flange with plate 1, bottom cases with plate 2, and
 * whole-section cases take the smaller plate. Geth, the clear web height, feeds the web shear
 * area, the web ratios and the thin-web resistance.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
	using System;
	using DesignCode;
	using SectionClassifier;

	internal class CMemberIWithCoverPlates09 : Member.CMember09
	{
		#region Fields

		/// <summary>
		/// Held with their specific interfaces so the overrides can call cover-plate design rules
		/// and read plate dimensions.
		/// </summary>
		private readonly IDesignCode09 mDesignCode;
		private readonly SteelSectionsLibrary.ISectionIWithCoverPlates mSection;

		#endregion

		#region Methods

		/// <summary>
		/// Effective width of a flange outstand from its thickness tf and the yield stress.
		/// Subtracting it from bf gives the non-effective strip used in the inertia reductions
		/// below.
		/// </summary>
		private double GetFlangeEffectiveWidth()
		{
			return mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(mSection.tf, GetMaterialFy());
		}

		private double GetDepthOfWebInCompression(EElementInCompression ElementInCompression)
		{
			// Top and whole-section cases pass Tgc as is, with the flange plus top plate
			// thickness. The bottom case flips the sign of Tgc and uses plate 2. The design code's
			// result is halved, and unknown enum values fall back to the top case.
			switch (ElementInCompression)
			{
				case EElementInCompression.WholeSection:
				case EElementInCompression.TopElement:
					return mDesignCode.hoIShapedSections(mSection.d, mSection.Tgc, mSection.tf + mSection.t1) / 2;
				case EElementInCompression.BottomElement:
					return mDesignCode.hoIShapedSections(mSection.d, -mSection.Tgc, mSection.tf + mSection.t2) / 2;
				default:
					return mDesignCode.hoIShapedSections(mSection.d, mSection.Tgc, mSection.tf + mSection.t1) / 2;
			}
		}

		/// <summary>
		/// Clear web height d - 2*tf: for d = 500 and tf = 20 it gives 460. It feeds the web shear
		/// area, the h/tw ratio, the stiffener spacing ratio and the thin-web moment resistance.
		/// </summary>
		private double Geth()
		{
			return mSection.d - 2 * mSection.tf;
		}

		private double GetWebShearArea()
		{
			return Geth() * mSection.tw;
		}

		#region Classification

		/// <summary>
		/// For axial compression every part is entered. The flange goes in as four identical
		/// outstands of width bf/2, each cover plate as a box-flange element at its own width and
		/// thickness, and the web at clear height d - 2*tf.
		/// </summary>
		protected override void AddSegmentsToCompressionClassification(SectionClassifier.CSectionClassifier SectionClassifier)
		{
			//Flange
			SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), DesignCode.EElementType.SupportedAlongOneEdgeSymmetricAxis);
			SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), DesignCode.EElementType.SupportedAlongOneEdgeSymmetricAxis);
			SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), DesignCode.EElementType.SupportedAlongOneEdgeSymmetricAxis);
			SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), DesignCode.EElementType.SupportedAlongOneEdgeSymmetricAxis);
			//Cover Plates
			SectionClassifier.AddElement(mSection.b1, mSection.t1, GetMaterialFy(), DesignCode.EElementType.FlangesOfBox);
			SectionClassifier.AddElement(mSection.b2, mSection.t2, GetMaterialFy(), DesignCode.EElementType.FlangesOfBox);
			//Web
			SectionClassifier.AddElement(mSection.d - 2 * mSection.tf, mSection.tw, GetMaterialFy(), DesignCode.EElementType.WebsSupportedOnBothEdges);
		}

		/// <summary>
		/// For bending each part is entered once. ElementInCompression is not used, so top and
		/// bottom bending classify the same elements.
		/// </summary>
		protected override void AddSegmentsToBendingClassification(SectionClassifier.CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
		{
			SectionClassifier.AddElement(mSection.bf / 2, mSection.tf, GetMaterialFy(), DesignCode.EElementType.SupportedAlongOneEdgeSymmetricAxis);
			SectionClassifier.AddElement(mSection.b1, mSection.t1, GetMaterialFy(), DesignCode.EElementType.FlangesOfBox);
			SectionClassifier.AddElement(mSection.b2, mSection.t2, GetMaterialFy(), DesignCode.EElementType.FlangesOfBox);
			SectionClassifier.AddElement(mSection.d - 2 * mSection.tf, mSection.tw, GetMaterialFy(), DesignCode.EElementType.WebsSupportedOnBothEdges);
		}

		#endregion

		#region Effective Width

		#region Other

		/// <summary>
		/// Parallel-axis inertia of the flange strip beyond the effective width (bf minus the
		/// effective width, thickness tf). Its lever arm is the positive-side neutral-axis distance
		/// less t1 and half of tf.
		/// </summary>
		protected override double GetNonEffectiveInertiarrPos()
		{
			return mDesignCode.SteinerInertiaOfSegment(mSection.bf - GetFlangeEffectiveWidth(), mSection.tf, GetDistanceToNeutralAxistPos() - (mSection.t1 + mSection.tf / 2));
		}

		protected override double GetNonEffectiveInertiarrNeg()
		{
			// Same strip on the negative side, offset by plate 2's thickness t2 instead of t1.
			return mDesignCode.SteinerInertiaOfSegment(mSection.bf - GetFlangeEffectiveWidth(), mSection.tf, GetDistanceToNeutralAxistNeg() - (mSection.t2 + mSection.tf / 2));
		}

		protected override double GetNonEffectiveInertiattPos()
		{
			// Own-axis inertia of the same non-effective strip, with tf passed first to
			// InertiaOfSegment.
			return mDesignCode.InertiaOfSegment(mSection.tf, mSection.bf - GetFlangeEffectiveWidth());
		}

		protected override double GetNonEffectiveInertiattNeg()
		{
			// Both flanges share bf and tf, so the negative side equals the positive one.
			return GetNonEffectiveInertiattPos();
		}

		#endregion

		#endregion

		#region Distance To Neutral Axis

		protected override double GetDistanceToNeutralAxisrPos()
		{
			// In the r direction the extreme fibre is the flange tip, half of bf from the axis on
			// either side.
			return mSection.bf / 2;
		}

		protected override double GetDistanceToNeutralAxisrNeg()
		{
			return GetDistanceToNeutralAxisrPos();
		}

		protected override double GetDistanceToNeutralAxistPos()
		{
			// Tgc moves the axis between the two sides: for d = 600 and Tgc = 20, the positive
			// side is 280 and the negative side 320.
			return mSection.d / 2 - mSection.Tgc;
		}

		protected override double GetDistanceToNeutralAxistNeg()
		{
			return mSection.d / 2 + mSection.Tgc;
		}

		#endregion

		#region Areas

		protected override double GetCompressionFlangeArea(EElementInCompression ElementInCompression)
		{
			// Plate areas are plain width times thickness products.
			double AreaTopFlange = mSection.tf * mSection.bf;
			double AreaTopCoverPlate = mSection.t1 * mSection.b1;
			double AreaBottomCoverPlate = mSection.t2 * mSection.b2;

			// The flange term is the same on every branch because both flanges share bf and tf;
			// only the plate changes. Example: flange 3000, top plate 2000 and bottom plate 1500
			// give 5000 for TopElement, 4500 for BottomElement and 4500 for the whole section.
			switch (ElementInCompression)
			{
				case EElementInCompression.WholeSection:
					return AreaTopFlange + Math.Min(AreaTopCoverPlate, AreaBottomCoverPlate);
				case EElementInCompression.TopElement:
					return AreaTopFlange + AreaTopCoverPlate;
				case EElementInCompression.BottomElement:
					return AreaTopFlange + AreaBottomCoverPlate;
				default:
					return AreaTopFlange + Math.Min(AreaTopCoverPlate, AreaBottomCoverPlate);
			}
		}

		protected override double GetCompressionWebArea(EElementInCompression ElementInCompression)
		{
			// Web depth in compression for the chosen side, taken from the design code, times the
			// web thickness.
			return GetDepthOfWebInCompression(ElementInCompression) * mSection.tw;
		}

		protected override double GetShearArear()
		{
			// Shear area in r sums both flanges and both cover plates: ATR is the top pair and ABR
			// the bottom pair.
			double ATR = mSection.bf * mSection.tf + mSection.b1 * mSection.t1;
			double ABR = mSection.bf * mSection.tf + mSection.b2 * mSection.t2;
			return ATR + ABR;
		}

		protected override double GetShearAreat()
		{
			// Shear in t is carried by the clear web alone.
			return GetWebShearArea();
		}

		#endregion

		#region Flange Width Over Thickness Ratio

		protected override double? GetShearSectionDepthToThicknessRatior()
		{
			// Reports the most slender plate. With bf = 300 and tf = 15 (ratio 10), b1/t1 = 400/20
			// (20) and b2/t2 = 350/25 (14), it returns 20.
			double btOverTf = mSection.bf / 2 / mSection.tf;
			double b1OverT1 = mSection.b1 / mSection.t1;
			double b2OverT2 = mSection.b2 / mSection.t2;

			return Math.Max(btOverTf, Math.Max(b1OverT1, b2OverT2));
		}

		#endregion

		#region Web height Over Thickness Ratio

		protected override double? GetShearSectionDepthToThicknessRatiot()
		{
			// Clear web height over web thickness, for example 460 / 10 = 46.
			return Geth() / mSection.tw;
		}

		#endregion

		#region Web Stiffeners Over Height Ratio

		protected override double? GetShearSectionStiffenerDistanceToDepthRatiot()
		{
			// ClearDistanceBetweenStiffeners must be set, because reading Value of an empty
			// nullable throws InvalidOperationException.
			return ClearDistanceBetweenStiffeners.Value / Geth();
		}

		#endregion

		#region Other

		protected override double? GetDistanceFromTopFlangeToShearCenter()
		{
			// Measured from the top flange down: half-depth, minus the centroid shift Tgc, plus the
			// shear centre offset TscP.
			return mSection.d / 2 - mSection.Tgc + mSection.TscP;
		}

		#endregion

		#endregion

		#region Constructors

		public CMemberIWithCoverPlates09(IDesignCode09 DesignCode, SeismicDesignCode.ISeismicDesignCode09 SeismicDesignCode, SteelSectionsLibrary.ISectionIWithCoverPlates Section, IMaterial Material, Double Length) : base(DesignCode, SeismicDesignCode, Section, Material, Length)
		{
			// The base receives the same objects; these typed copies serve the overrides in this
			// class.
			mDesignCode = DesignCode;
			mSection = Section;
		}

		#endregion

		#region Properties

		public override double? GetMaximumIntermediateConnectorSpacingForAxialTension()
		{
			// Governed by the thinner of the two cover plates.
			return mDesignCode.MaximumSpacingForIWithCoverPlatesMemberInTension(Math.Min(mSection.t1, mSection.t2));
		}

		public override bool FlexuralTorsionalBucklingApply()
		{
			// Continuous restraint rules it out. Otherwise it applies only when the section is
			// Class 4 in compression.
			if (ContinuousFlexuralTorsionalRestraint)
			{
				return false;
			}
			return GetCompressionClass().SectionClass == DesignCode.ESectionClass.Class4;
		}

		public override double? IntermediateConnectorSpacing()
		{
			// Returns null when the built-up value A is zero within tolerance, and A itself
			// otherwise.
			if (MathExtensions.MathEx.IsZero(((SteelSectionsLibrary.ISectionBuiltUp)mSection).A))
			{
				return null;
			}
			return ((SteelSectionsLibrary.ISectionBuiltUp)mSection).A;
		}

		#region KL/R

		public override double? GetMaximumIntermediateConnectorSpacingForAxialCompression(double? SlendernessRatior, double? SlendernessRatiot)
		{
			// The slenderness arguments are not used; the thinner plate and Fy set the limit. The
			// non-staggered rule is chosen only for the Aligned distribution, and the staggered
			// rule for any other.
			if (BuiltUpMemberDesignCriteria.BoltsAndWeldsDistribution == Member.EBoltsAndWeldsDistribution.Aligned)
			{
				return mDesignCode.MaximumSpacingForNonStaggeredConnectorsForIWithCoverPlatesMember(Math.Min(mSection.t1, mSection.t2), GetMaterialFy());
			}
			return mDesignCode.MaximumSpacingForStaggeredConnectorsForIWithCoverPlatesMember(Math.Min(mSection.t1, mSection.t2), GetMaterialFy());
		}

		#endregion

		public override bool HasTwoFlanges()
		{
			return true;
		}

		#region Lateral Torsional Buckling Design Strength

		#region AxialCompressionAndBending

		public override double AxialCompressionAndBendingStrength(double Cf, double Cr, double U1x, double Mfx, double Mrx, double U1y, double Mfy, double Mry, double? Beta, DesignCode.ESectionClass SectionClass)
		{
			// The Class 1 and 2 I-section interaction uses its own formula and needs Beta to hold
			// a value. Other cases defer to the base implementation.
			if (AxialCompressionAndBendingClass1And2ForISectionApply(SectionClass))
			{
				return mDesignCode.AxialCompressionAndBendingForClass1AndClass2ISection(Cf, Cr, U1x, Mfx, Mrx, Beta.Value, U1y, Mfy, Mry);
			}
			return base.AxialCompressionAndBendingStrength(Cf, Cr, U1x, Mfx, Mrx, U1y, Mfy, Mry, Beta, SectionClass);
		}

		public override double? Beta(double? Lambday, DesignCode.ESectionClass SectionClass, bool IsCrossSectionalStrength)
		{
			// Beta exists only in the Class 1/2 I-section case and is null otherwise.
			// Cross-sectional strength in a braced frame uses a fixed design-code value, and every
			// other case uses Lambday, which must then be set.
			if (AxialCompressionAndBendingClass1And2ForISectionApply(SectionClass))
			{
				if (IsCrossSectionalStrength && FrameTyper == Member.EFrameType.Braced)
				{
					return mDesignCode.BetaForBracedFramesInCrossSectionalStrength();
				}
				return mDesignCode.Beta(Lambday.Value);
			}
			return null;
		}

		#endregion

		#endregion

		#region Bending Moment Design Strength

		#region Lateral Torsional Buckling

		protected override double EffectiveSectionSrrPos()
		{
			// Continuous lateral-torsional restraint selects SrrPos, otherwise SrrPPos is used.
			// The three overrides below switch the same way for the other axis and side.
			if (ContinuousLateralTorsionalRestraint)
			{
				return mSection.SrrPos;
			}
			return mSection.SrrPPos;
		}

		protected override double EffectiveSectionSrrNeg()
		{
			if (ContinuousLateralTorsionalRestraint)
			{
				return mSection.SrrNeg;
			}
			return mSection.SrrPNeg;
		}

		protected override double EffectiveSectionSttPos()
		{
			if (ContinuousLateralTorsionalRestraint)
			{
				return mSection.SttPos;
			}
			return mSection.SttPPos;
		}

		protected override double EffectiveSectionSttNeg()
		{
			if (ContinuousLateralTorsionalRestraint)
			{
				return mSection.SttNeg;
			}
			return mSection.SttPNeg;
		}

		public override double? CompressionFlangeInertia(EElementInCompression ElementInCompression)
		{
			// Unlike GetCompressionFlangeArea, plate inertias are used here via InertiaOfSegment,
			// called with thickness first; the same smaller-plate rule applies for the whole section.
			double InertiaTopFlange = mDesignCode.InertiaOfSegment(mSection.tf, mSection.bf);
			double InertiaTopCoverPlate = mDesignCode.InertiaOfSegment(mSection.t1, mSection.b1);
			double InertiaBottomCoverPlate = mDesignCode.InertiaOfSegment(mSection.t2, mSection.b2);

			switch (ElementInCompression)
			{
				case EElementInCompression.WholeSection:
					return InertiaTopFlange + Math.Min(InertiaTopCoverPlate, InertiaBottomCoverPlate);
				case EElementInCompression.TopElement:
					return InertiaTopFlange + InertiaTopCoverPlate;
				case EElementInCompression.BottomElement:
					return InertiaTopFlange + InertiaBottomCoverPlate;
				default:
					return InertiaTopFlange + Math.Min(InertiaTopCoverPlate, InertiaBottomCoverPlate);
			}
		}

		#region omega3

		public override double omega3(bool IsSingleCurvature, double Omega2, double? CompressionFlangeInertia)
		{
			// Single curvature uses the two-flange formula from Omega2 alone. Otherwise the
			// compression flange inertia must be supplied and is passed with IttP.
			if (IsSingleCurvature)
			{
				return mDesignCode.omega3ForTwoFlangesSection(Omega2);
			}
			return mDesignCode.omega3(Omega2, CompressionFlangeInertia.Value, mSection.IttP);
		}

		#endregion

		#endregion

		public override double? CorrectedThinWebMomentResistance(EElementInCompression ElementInCompression, double Mr, double Mf, double Cf, double PhiCy, double? EffectiveSectionModulus)
		{
			// A Class 4 compression flange uses the caller's effective section modulus, which must
			// be non-null; otherwise the gross modulus from GetSectionModulusr is used. Both
			// branches pass the web shear area, the compression flange area, h, tw, Cf and PhiCy.
			if (GetFlangeFlexuralCompressionClass(ElementInCompression).SectionClass == DesignCode.ESectionClass.Class4)
			{
				return mDesignCode.ThinWebMomentResistance(Mr, Mf, GetWebShearArea(), GetCompressionFlangeArea(ElementInCompression), EffectiveSectionModulus.Value, Geth(), mSection.tw, Cf, PhiCy);
			}
			return mDesignCode.ThinWebMomentResistance(Mr, Mf, GetWebShearArea(), GetCompressionFlangeArea(ElementInCompression), GetSectionModulusr(ElementInCompression), Geth(), mSection.tw, Cf, PhiCy);
		}

		#endregion

		public override bool CombinedBendingAndTorsionApply()
		{
			// Applies only when the load acts at the top flange.
			return LoadHeightPosition == Member.ELoadHeightPosition.TopFlange;
		}

		#endregion
	}
}
