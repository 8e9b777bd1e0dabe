/*
 * Adapts a single angle to the member base class. Both legs, b and d at thickness t, are
 * classified as one-edge-supported elements. The effective section is a new custom angle with each
 * leg cut to the code's effective width. The single-angle criteria created with the member drive
 * the branches. A simplified slenderness procedure applies when eccentricity is ignored, d/b is
 * under 1.7 and the modified slenderness is at most 200. It then replaces the base slenderness on
 * one axis and turns off flexural-torsional buckling.
 */
namespace CSASteelDesignLibrary.CSA_S16_09.Members
{
	using System;
	using DesignCode;
	using SectionClassifier;
	using SeismicDesignCode;

	internal class CMemberL09 : Member.CMember09
	{
		#region Fields

		/// <summary>
		/// Created once per member and returned by SingleAngleMemberDesignCriteria, so the field
		/// and the property refer to the same settings.
		/// </summary>
		private readonly Member.ISingleAngleMemberDesignCriteria09 mSingleAngleMemberDesignCriteria = new Member.CSingleAngleMemberDesignCriteria();

		private readonly IDesignCode09 mDesignCode;
		private readonly SteelSectionsLibrary.ISectionL mSection;
		private readonly ISeismicDesignCode09 mSeismicDesignCode;

		#endregion

		#region Methods

		#region New Methods

		private SteelSectionsLibrary.ISectionCustom GetEffectiveSection()
		{
			// Builds a new section on every call, and its basic properties are calculated before
			// it is returned. Each EffectiveSection override below rebuilds it to read one
			// modulus.
			SteelSectionsLibrary.ISectionCustom AngleSection = SteelSectionsLibrary.CustomSections.CreateLU("Effective Section",
				GetEffectiveWidth(mSection.d), GetEffectiveWidth(mSection.b), mSection.t);
			AngleSection.CalculateBasicProperties();
			return AngleSection;
		}

		private double GetEffectiveWidth(double Width)
		{
			// Legs narrower than the effective width keep their full width. With an effective
			// width of 120, a 150 leg becomes 120 and a 100 leg stays 100.
			return Math.Min(Width, mDesignCode.EffectiveWidthForFlangeSupportedAlongOneEdge(mSection.t, GetMaterialFy()));
		}

		private double GetShortLegFactor()
		{
			// The factor is zero when the long leg is connected; otherwise it depends on the truss
			// type and both leg lengths.
			if (mSingleAngleMemberDesignCriteria.IsShortLegConnected)
			{
				if (SingleAngleMemberDesignCriteria.IsPlanarTruss)
				{
					return mDesignCode.ShortLegFactorForPlanarTrusses(mSection.d, mSection.b);
				}
				return mDesignCode.ShortLegFactorForSpaceTrusses(mSection.d, mSection.b);
			}
			return 0;
		}

		private double GetMinimumSlendernessRatioLimit()
		{
			double Kl = 0;
			// Uses Lr for a short-leg connection and Lt otherwise; the chosen length must have a
			// value.
			if (SingleAngleMemberDesignCriteria.IsShortLegConnected)
			{
				double? LengthR = Lr;
				Kl = LengthR.Value;
			}
			else
			{
				Kl = Lt.Value;
			}

			if (SingleAngleMemberDesignCriteria.IsPlanarTruss)
			{
				return mDesignCode.MinimumEffectiveSlendernessRatioForPlanarTrusses(Kl, GetSectionRttP());
			}
			return mDesignCode.MinimumEffectiveSlendernessRatioForSpaceTrusses(Kl, GetSectionRttP());
		}

		private bool GetSimplifiedProcedureApply()
		{
			// Kr or Kt must be set even when eccentricity is considered, because the modified
			// slenderness is computed before the condition is tested.
			double Kl = 0;
			if (SingleAngleMemberDesignCriteria.IsShortLegConnected)
			{
				Kl = GetModifiedEffectiveSlendernessx(Kr.Value);
			}
			else
			{
				Kl = GetModifiedEffectiveSlendernesst(Kt.Value);
			}

			// With d = 150 and b = 100 the leg ratio 1.5 passes; d = 200 and b = 100 gives 2.0 and
			// fails.
			return !SingleAngleMemberDesignCriteria.ConsiderEccentricity && mSection.d / mSection.b < 1.7 && MathExtensions.MathEx.IsLessOrEqualThan(Kl, 200);
		}

		private double GetModifiedEffectiveSlendernessx(double Kr)
		{
			// Each call recomputes the short-leg factor and the minimum slenderness limit, and
			// passes the r-axis radius and Lr.
			if (SingleAngleMemberDesignCriteria.IsPlanarTruss)
			{
				return mDesignCode.EffectiveSlendernessRatioForAnglesMembersOfPlanarTrusses(Kr, GetSectionRrr(), Lr.Value, GetShortLegFactor(), GetMinimumSlendernessRatioLimit());
			}
			return mDesignCode.EffectiveSlendernessRatioForAnglesMembersOfSpaceTrusses(Kr, GetSectionRrr(), Lr.Value, GetShortLegFactor(), GetMinimumSlendernessRatioLimit());
		}

		private double GetModifiedEffectiveSlendernesst(double Kt)
		{
			// Same as the x version, but with the t-axis radius and Lt.
			if (SingleAngleMemberDesignCriteria.IsPlanarTruss)
			{
				return mDesignCode.EffectiveSlendernessRatioForAnglesMembersOfPlanarTrusses(Kt, GetSectionRtt(), Lt.Value, GetShortLegFactor(), GetMinimumSlendernessRatioLimit());
			}
			return mDesignCode.EffectiveSlendernessRatioForAnglesMembersOfSpaceTrusses(Kt, GetSectionRtt(), Lt.Value, GetShortLegFactor(), GetMinimumSlendernessRatioLimit());
		}

		#endregion

		#endregion

		#region Constructors

		public CMemberL09(IDesignCode09 DesignCode, ISeismicDesignCode09 SeismicDesignCode, SteelSectionsLibrary.ISectionL Section, IMaterial Material, Double Length)
			: base(DesignCode, SeismicDesignCode, Section, Material, Length)
		{
			mDesignCode = DesignCode;
			mSection = Section;
			mSeismicDesignCode = SeismicDesignCode;
		}

		#endregion

		#region Properties

		public override Member.ISingleAngleMemberDesignCriteria09 SingleAngleMemberDesignCriteria
		{
			get
			{
				return mSingleAngleMemberDesignCriteria;
			}
		}

		#region Flexural Torsional Buckling Elastic Design Strength

		public override double MuSinglySymmetricSections(EElementInCompression ElementInCompression, double Omega3, double Betax)
		{
			// Passes the unbraced length for the compressed side, with E and the angle's IttP,
			// RttP, t and Betax.
			return mDesignCode.MuForSingleAngles(Omega3, Lb(ElementInCompression), GetMaterialE(), mSection.IttP, mSection.RttP, mSection.t, Betax);
		}

		public override double MrSinglySymmetricSections(EElementInCompression ElementInCompression, double Mp, double Mu, double Myr, double? Lu, double? Lyr, double? My)
		{
			// Only Mu, Mp and My are used, and My must have a value.
			return mDesignCode.MrForSingleAngles(Mu, Mp, My.Value);
		}

		#endregion

		public override double betax(EElementInCompression ElementInCompression, double? CompressionFlangeInertia)
		{
			// WholeSection and TopElement get the negated Betaw value; BottomElement and any other
			// value get it positive. The flange inertia argument is unused.
			double Bxl = mDesignCode.Betaw(mSection.JttP);
			switch (ElementInCompression)
			{
				case EElementInCompression.WholeSection:
					return -Bxl;
				case EElementInCompression.TopElement:
					return -Bxl;
				case EElementInCompression.BottomElement:
					return Bxl;
				default:
					return Bxl;
			}
		}

		public override double omega3(bool IsSingleCurvature, double Omega2, double? CompressionFlangeInertia)
		{
			// The two-flange formula is used whatever the curvature.
			return mDesignCode.omega3ForTwoFlangesSection(Omega2);
		}

		#region No Descriptions

		public override double? SlendernessRatiox(double Kr)
		{
			// If the simplified procedure does not apply, the base ratio is used. If it applies,
			// only the connected leg's axis gets a value: x is null for a long-leg connection, and
			// SlendernessRatioy mirrors this.
			if (!GetSimplifiedProcedureApply())
			{
				return base.SlendernessRatiox(Kr);
			}
			if (!SingleAngleMemberDesignCriteria.IsShortLegConnected)
			{
				return null;
			}
			return GetModifiedEffectiveSlendernessx(Kr);
		}

		public override double? SlendernessRatioy(double Kt)
		{
			if (!GetSimplifiedProcedureApply())
			{
				return base.SlendernessRatioy(Kt);
			}
			if (SingleAngleMemberDesignCriteria.IsShortLegConnected)
			{
				return null;
			}
			return GetModifiedEffectiveSlendernesst(Kt);
		}

		#endregion

		public override bool FlexuralTorsionalBucklingApply()
		{
			// Off under continuous restraint or whenever the simplified procedure applies.
			if (ContinuousFlexuralTorsionalRestraint)
			{
				return false;
			}
			return !GetSimplifiedProcedureApply();
		}

		public override double FeFlexuralTorsionalBuckling(double Fex, double Fey, double Fez)
		{
			// Unsymmetric angles use the general form with Fex, Fey and Fez.
			if (GetSectionSymmetry() == Member.ESymmetry.UnSymmetric)
			{
				return mDesignCode.AsymmetricFe(Fex, Fey, Fez, mSection.RscP, mSection.TscP, mSection.r0);
			}
			return mDesignCode.Feyz(Fey, Fez, mSection.RscP, mSection.TscP, mSection.r0);
		}

		public override double? kvt()
		{
			return mDesignCode.WebPlateBucklingCoefficientForL();
		}

		public override double MaximumWidthToThicknessRatioLimit2(double ClassLimit1, double ClassLimit2)
		{
			// Both class limits are ignored; the limit comes from the seismic code's rule for
			// angles at Fy.
			return mSeismicDesignCode.MaxWidthToThicknessRatioForAngles(GetMaterialFy());
		}

		#region Flange Width Over Thickness Ratio

		protected override void AddSegmentsToCompressionClassification(SectionClassifier.CSectionClassifier SectionClassifier)
		{
			// Both legs are entered at full width, and the bending classification adds the same
			// two elements.
			SectionClassifier.AddElement(mSection.b, mSection.t, GetMaterialFy(), DesignCode.EElementType.SupportedAlongOneEdgeUnsymmetricAxis);
			SectionClassifier.AddElement(mSection.d, mSection.t, GetMaterialFy(), DesignCode.EElementType.SupportedAlongOneEdgeUnsymmetricAxis);
		}

		#endregion

		#region Flange Width Over Thickness Ratio

		protected override void AddSegmentsToBendingClassification(SectionClassifier.CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression)
		{
			SectionClassifier.AddElement(mSection.b, mSection.t, GetMaterialFy(), DesignCode.EElementType.SupportedAlongOneEdgeUnsymmetricAxis);
			SectionClassifier.AddElement(mSection.d, mSection.t, GetMaterialFy(), DesignCode.EElementType.SupportedAlongOneEdgeUnsymmetricAxis);
		}

		#endregion

		#region Local Buckling Design Strength

		#region Flange Width Over Thickness Ratio

		protected override double EffectiveSectionSrrPos()
		{
			// Moduli are read from a freshly rebuilt reduced angle. Continuous restraint picks
			// SrrPos and otherwise SrrPPos, and the next three overrides switch the same way.
			if (ContinuousLateralTorsionalRestraint)
			{
				return GetEffectiveSection().SrrPos;
			}
			return GetEffectiveSection().SrrPPos;
		}

		protected override double EffectiveSectionSrrNeg()
		{
			if (ContinuousLateralTorsionalRestraint)
			{
				return GetEffectiveSection().SrrNeg;
			}
			return GetEffectiveSection().SrrPNeg;
		}

		protected override double EffectiveSectionSttPos()
		{
			if (ContinuousLateralTorsionalRestraint)
			{
				return GetEffectiveSection().SttPos;
			}
			return GetEffectiveSection().SttPPos;
		}

		protected override double EffectiveSectionSttNeg()
		{
			if (ContinuousLateralTorsionalRestraint)
			{
				return GetEffectiveSection().SttNeg;
			}
			return GetEffectiveSection().SttPNeg;
		}

		#endregion

		#endregion

		#endregion

		#region Shear Design Strength

		#region Web Height Over Thickness Ratio

		protected override double? GetShearSectionDepthToThicknessRatiot()
		{
			// Shear in t uses leg d and shear in r uses leg b, each with the single thickness t.
			return mSection.d / mSection.t;
		}

		protected override double GetShearAreat()
		{
			return mSection.d * mSection.t;
		}

		#endregion

		#region Flange Width Over Thickness Ratio

		protected override double? GetShearSectionDepthToThicknessRatior()
		{
			return mSection.b / mSection.t;
		}

		protected override double GetShearArear()
		{
			return mSection.b * mSection.t;
		}

		#endregion
		#endregion
	}
}
