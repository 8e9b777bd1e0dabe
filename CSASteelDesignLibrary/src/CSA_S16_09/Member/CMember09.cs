/*
 * Abstract base for steel member design checks. It holds the member's design inputs (unbraced and
 * effective lengths, effective length factors, frame types, restraints, loading and seismic
 * criteria) and passes them, with section and material properties, to a design-code object and an
 * optional seismic-code object to get resistances, interaction values and warning flags. Derived
 * classes add the classification segments and override virtual hooks whose defaults return zero,
 * null or an unchanged limit. Axial and flexural classification results are computed on first
 * request and cached. Callers must clear them through the two Initialize methods before
 * reclassifying under new loads. Unset length and factor overrides fall back to the member Length
 * or to code defaults.
 */
using System;
using SteelSectionsLibrary;
using CSASteelDesignLibrary.CSA_S16_09.SectionClassifier;
using CSASteelDesignLibrary.CSA_S16_09.DesignCode;
using CSASteelDesignLibrary.CSA_S16_09.SeismicDesignCode;
using SteelDesignLibrary;
using MathExtensions;

namespace CSASteelDesignLibrary.CSA_S16_09.Member
{
	/// <summary>
	/// Derived classes must supply the segment lists for both classifiers. They also override the
	/// hooks that default to 0 or null, such as neutral-axis distances, shear ratios and the
	/// compression flange inertia, before methods that call .Value or divide by those hooks can be
	/// used.
	/// </summary>
	abstract class CMember09 : CMember, IMemberDesignCriteria09
	{
		/// <summary>
		/// A null value means "not set"; the LbTop and LbBot getters then return the member Length.
		/// </summary>
		private double? mLbTop = null;
		private double? mLbBot = null;

		/// <summary>
		/// Read by BetaCorrectionFactor to choose between the concentrated and uniform torque
		/// formulas.
		/// </summary>
		private ETorqueType mTorqueType = ETorqueType.Uniform;

		private bool mContinuosLateralTorsionalRestraint;
		/// <summary>
		/// Cached classification results. Null means "not yet computed". Once computed, they are
		/// returned unchanged until InitializeFlexuralCompressionClass clears them, even if the
		/// getters are later called with different arguments.
		/// </summary>
		private IFlexuralCompressionClass mSectionFlexuralCompressionClass;
		private IFlexuralCompressionClass mFlangeFlexuralCompressionClass;
		private IFlexuralCompressionClass mWebFlexuralCompressionClass;

		/// <summary>
		/// Only tested for presence by ShearAndBendingApply; its numeric value is not read in this
		/// class.
		/// </summary>
		private double? mClearDistanceBetweenStiffeners;

        private EAnalysisType mAnalysisType;
        private bool mAmplifiedFirstOrderAnalysisMethod;
        /// <summary>
        /// A null value makes the StoryHeight getter return the member Length, which is what U2
        /// then uses.
        /// </summary>
        private double? mStoryHeight;

		/// <summary>
		/// An absolute distance along the member; ConcentratedTorqueRelativePosition divides it by
		/// Ls.
		/// </summary>
		private double mConcentatedTorquePosition;
		private ELoadHeightPosition mLoadLocation;

        /// <summary>
        /// Per-axis end conditions, defaulting to pinned at both ends. They feed the code's default
        /// effective length factor when Kr or Kt is not set.
        /// </summary>
        private ECompressionEndConditions mCompressionEndConditionsr = ECompressionEndConditions.Pin_Pin;
        private ECompressionEndConditions mCompressionEndConditionst = ECompressionEndConditions.Pin_Pin;

		private EEffectiveLengthFactorValueType mEffectivelLengthFactorValueType;
        private IAxialCompressionClass mAxialCompressionClass;
		/// <summary>
		/// Null means the getters compute a code value (Kr, Kt) or use 1 (Ks).
		/// </summary>
		private double? mKr = null;
		private double? mKt = null;
		private double? mKs = null;

		/// <summary>
		/// Null means the getters return the member Length.
		/// </summary>
		private double? mLr = null;
		private double? mLt = null;
		private double? mLs = null;
		private bool mContinuosFlexuralTorsionalRestraint;
		private EManufacturingCategory mManufacturingCategory;

		/// <summary>
		/// Created once here and never replaced. The read-only properties expose these objects, so
		/// callers set seismic and built-up inputs on them in place.
		/// </summary>
		private IBuiltUpMemberDesignCriteria09 mBuiltUpDesignCriteria = new CBuiltUpMemberDesignCriteria09();
		private ISeismicDesignCriteria09 mSeismicDesignCriteria = new CSeismicDesignCriteria09();

		private IDesignCode09 mDesignCode;
		private ISection mSection;
		private IMaterial mMaterial;
		/// <summary>
		/// May be null, which IsSeismicDesign treats as non-seismic design. Methods that
		/// dereference it directly need it to be non-null.
		/// </summary>
		private ISeismicDesignCode09 mSeismicDesignCode;

		/// <summary>
		/// Built lazily once by GetSectionCompressionClassifier and reused after that.
		/// </summary>
		private CSectionClassifier mSectionCompressionClassifier;

		/// <summary>
		/// Replaced with a new instance on every GetSectionBendingClassifier call.
		/// </summary>
		private CSectionClassifier mSectionBendingClassifier;

        private bool mConsiderSlendernessWarnings = true;

		private EFrameType mFrameTyper;
		private EFrameType mFrameTypet;
		private EStructureType mStructureType;
		private EMemberAxialCondition mMemberAxialCondition;

		/// <summary>
		/// Net effective area override for rupture; null makes Ane fall back to the gross section
		/// area.
		/// </summary>
		private double? mAne = null;


		/// <summary>
		/// The base class also receives section, material and length. The references are kept here
		/// as well so that the code and section objects can be used directly.
		/// </summary>
		public CMember09(IDesignCode09 DesignCode, ISeismicDesignCode09 SeismicDesignCode, ISection Section, IMaterial Material, double Length)
			: base(Section, Material, Length)
		{
			mDesignCode = DesignCode;
			mSection = Section;
			mMaterial = Material;
			mSeismicDesignCode = SeismicDesignCode;
		}

		/// <summary>
		/// Checks how many of RscP and TscP are zero: both zero gives doubly symmetric, exactly one
		/// gives singly symmetric, neither gives unsymmetric. For example, RscP = 0 and TscP = 12
		/// gives SinglySymmetric.
		/// </summary>
		public virtual ESymmetry GetSectionSymmetry()
		{
			if (MathEx.IsZero(mSection.RscP) && MathEx.IsZero(mSection.TscP))
				return ESymmetry.DoublySymmetric;
			
			if (MathEx.IsZero(mSection.RscP) || MathEx.IsZero(mSection.TscP))
				return ESymmetry.SinglySymmetric;

			return ESymmetry.UnSymmetric;
		}

		protected abstract void AddSegmentsToCompressionClassification(CSectionClassifier SectionClassifier);
		protected abstract void AddSegmentsToBendingClassification(CSectionClassifier SectionClassifier, EElementInCompression ElementInCompression);

		/// <summary>
		/// True for the listed shape kinds. IsMemberAdequateForSeismicDesign uses it to let
		/// limited-ductility columns pass.
		/// </summary>
		private bool IsIShapedMember()
		{
			return (mSection.Shape == EShape.I ||
				mSection.Shape == EShape.DoubleI ||
				mSection.Shape == EShape.I ||
				mSection.Shape == EShape.MC ||
				mSection.Shape == EShape.MS);
		}

		/// <summary>
		/// Ductility() reads Rd.Value, so Rd must be set for this call to succeed.
		/// </summary>
		private bool IsLimitedDictilityColumn()
		{
			return mSeismicDesignCriteria.MemberType == EMemberType.Column &&
					Ductility() == EDuctility.Limited;
		}

		private double? GetSlendernessRatiot()
		{
			return SlendernessRatioy(Kt.Value);
		}

		private double? GetSlendernessRatior()
		{
			return SlendernessRatiox(Kr.Value);
		}

		/// <summary>
		/// Each axis ratio counts only when the frame type it is guarded by is Braced; otherwise
		/// that axis contributes 0. The result is the larger of the two, so if neither guard holds
		/// the result is 0. For example, 80 and 120 with both guards braced gives 120.
		/// </summary>
		private double GetSlendernessRatio()
		{

			double SlendernessRatior = 0;
			double SlendernessRatiot = 0;

			if (GetSlendernessRatior() != null && FrameTypet == EFrameType.Braced)
				SlendernessRatior = GetSlendernessRatior().Value;

			if (GetSlendernessRatiot() != null && FrameTyper == EFrameType.Braced)
				SlendernessRatiot = GetSlendernessRatiot().Value;

			return System.Math.Max(SlendernessRatior, SlendernessRatiot);
		}

		public bool ConsiderSlendernessWarnings
		{
			get { return mConsiderSlendernessWarnings; }
			set { mConsiderSlendernessWarnings = value; }
		}

		/// <summary>
		/// Classifies by the ductility factor Rd using tolerant comparisons: Rd &gt;= 5 is Ductile,
		/// 3.5 &lt;= Rd &lt; 5 is Moderately, and anything lower is Limited. For example, Rd = 4
		/// gives Moderately. An unset Rd throws when .Value is read.
		/// </summary>
		public EDuctility Ductility()
		{
			if (MathEx.IsGreaterOrEqualThan(mSeismicDesignCriteria.Rd.Value, 5))
				return EDuctility.Ductile;

			if (MathEx.IsGreaterOrEqualThan(mSeismicDesignCriteria.Rd.Value, 3.5))
				return EDuctility.Moderately;

			return EDuctility.Limited;
		}

		/// <summary>
		/// Combines the governing Fy with the seismic code's Ry factor, so a seismic code must be
		/// present.
		/// </summary>
		public double ProbableYieldStress()
		{
			return mSeismicDesignCode.ProbableYieldStress(GetMaterialFy(), mSeismicDesignCode.MaterialRy());
		}

		public virtual double MinimumProbableYieldStress()
		{
			return mSeismicDesignCode.MinimumProbableYieldStress();
		}

		/// <summary>
		/// Beams get the beam limit for their ductility; columns and braces share the column limit.
		/// Any other member type is limited to Class1.
		/// </summary>
		public ESectionClass MemberMaximumClass()
		{
			switch (mSeismicDesignCriteria.MemberType)
			{
				case EMemberType.Beam:
					return GetBeamMaximumClass();
				case EMemberType.Column:
				case EMemberType.Brace:
					return GetColumnMaximumClass();
				default:
					return ESectionClass.Class1;
			}
		}

		private ESectionClass GetBeamMaximumClass()
		{
			switch (Ductility())
			{
				case EDuctility.Ductile:
					return mSeismicDesignCode.SeismicDesignSectionClassForDuctileMomentFrameBeam();
				case EDuctility.Moderately:
					return mSeismicDesignCode.SeismicDesignSectionClassForModeratelyDuctileMomentFrameBeam();
				case EDuctility.Limited:
					return mSeismicDesignCode.SeismicDesignSectionClassForLimitedDuctilityMomentFrameBeam();
				default:
					return ESectionClass.Class1;
			}
		}

		/// <summary>
		/// Ductile and moderately ductile columns both use the ductile-frame column class limit.
		/// </summary>
		private ESectionClass GetColumnMaximumClass()
		{
			switch (Ductility())
			{
				case EDuctility.Ductile:
				case EDuctility.Moderately:
					return mSeismicDesignCode.SeismicDesignSectionClassForDuctileMomentFrameColumn();
				case EDuctility.Limited:
					return mSeismicDesignCode.SeismicDesignSectionClassForLimitedDuctilityMomentFrameColumn();
				default:
					return ESectionClass.Class1;
			}
		}

		/// <summary>
		/// Only beams get the code's moment-ratio kappa from M1 and M2; columns, braces and other
		/// types return 0.
		/// </summary>
		public double SeismicDesignKappa(double M1, double M2)
		{
			switch (mSeismicDesignCriteria.MemberType)
			{
				case EMemberType.Beam:
					return mDesignCode.MomentRatiok(M1, M2);
				case EMemberType.Column:
					return 0;
				case EMemberType.Brace:
					return 0;
				default:
					return 0;
			}
		}


		/// <summary>
		/// Uses Fy and the weak-axis radius of gyration with the given k. Limited ductility has no
		/// such length and returns null, as does any unknown ductility.
		/// </summary>
		public double? Lcr(double k)
		{
			switch (Ductility())
			{
				case EDuctility.Ductile:
					return mSeismicDesignCode.LcrForDuctileFrame(GetMaterialFy(), GetSectionRttP(), k);
				case EDuctility.Moderately:
					return mSeismicDesignCode.LcrForModeratelyDuctileFrame(GetMaterialFy(), GetSectionRttP(), k);
				case EDuctility.Limited:
					return null;
				default:
					return null;
			}
		}

		/// <summary>
		/// False only for a limited-ductility column that is not one of the I-type shapes; every
		/// other member passes.
		/// </summary>
		public bool IsMemberAdequateForSeismicDesign()
		{
			return !IsLimitedDictilityColumn() || IsIShapedMember();
		}

		/// <summary>
		/// A limit applies only to columns whose one-second spectral acceleration ratio is strictly
		/// above 0.3 and whose ductility is Ductile or Moderately. For example, a ratio of exactly
		/// 0.3, or Limited ductility, returns null, meaning no axial limit.
		/// </summary>
		public double? MaximumFactoredAxialLoad()
		{
			if (mSeismicDesignCriteria.MemberType == EMemberType.Column && 
					MathEx.IsGreaterThan(mSeismicDesignCriteria.OneSecondSpectralAccelerationRatio, 0.3))
			{
				switch (Ductility())
				{
					case EDuctility.Ductile:
						return mSeismicDesignCode.MaximumFactoredAxialLoadForDuctileMomentFrames(GetSectionArea(), GetMaterialFy());
					case EDuctility.Moderately:
						return mSeismicDesignCode.MaximumFactoredAxialLoadForModeratelyDuctileMomentFrames(GetSectionArea(), GetMaterialFy());
					case EDuctility.Limited:
						return null;
					default:
						return null;
				}
			}

			return null;
		}

		/// <summary>
		/// Only braces can trigger this. The test uses the seismic code's maximum directly, not the
		/// ductility-dependent MaximumSlendernessRatio below.
		/// </summary>
		public bool SeismicSlendernessWarningApply()
		{
			return mSeismicDesignCriteria.MemberType == EMemberType.Brace &&
				MathEx.IsGreaterThan(GetSlendernessRatio(), mSeismicDesignCode.MaximumSlendernessRatio());
        }

		/// <summary>
		/// When a derived class returns an individual-part ratio, it must also return a maximum,
		/// because .Value is taken on it. With the base defaults (both null) this always returns
		/// false.
		/// </summary>
		public bool SeismicIndividualPartSlendernessWarningApply()
		{
			if (mSeismicDesignCriteria.MemberType == EMemberType.Brace && 
				SlendernessRatioOfIndividualPart() != null)
				return MathEx.IsGreaterThan(SlendernessRatioOfIndividualPart().Value, MaximumSlendernessRatioOfIndividualPart().Value);

			return false;
		}

		/// <summary>
		/// Hook for derived classes; the base returns the first class limit unchanged.
		/// </summary>
		public virtual double MaximumWidthToThicknessRatioLimit1(double ClassLimit1)
		{
			return ClassLimit1;
		}

		public virtual double MaximumWidthToThicknessRatioLimit2(double ClassLimit1, double ClassLimit2)
		{
			return ClassLimit2;
		}

		/// <summary>
		/// Applies only when the short-period spectral ratio is at least 0.35; below that, Limit2
		/// is returned. Above it, slenderness &lt;= 100 gives Limit1, &gt;= 200 gives Limit2, and
		/// values in between are interpolated by the seismic code. For example, ratio 0.4 with
		/// slenderness 150 gives the intermediate value, and slenderness 90 gives Limit1.
		/// </summary>
		public double? MaximumWidthToThicknessRatio(double Limit1, double Limit2)
		{
			double SlendernessRatio = GetSlendernessRatio();

			if (MathEx.IsGreaterOrEqualThan(mSeismicDesignCriteria.ShortPeriodSpectralAccelerationRatio, 0.35))
			{
				if (MathEx.IsLessOrEqualThan(SlendernessRatio, 100))
					return Limit1;
				if (MathEx.IsGreaterOrEqualThan(SlendernessRatio, 200))
					return Limit2;

				return mSeismicDesignCode.MaxWidthToThicknessRatioForIntermediateRange(SlendernessRatio, Limit1, Limit2);
			}

			return Limit2;
		}

		/// <summary>
		/// Ductile members have no slenderness cap (null). Moderately and limited-ductility members
		/// use the seismic code's maximum.
		/// </summary>
		public virtual double? MaximumSlendernessRatio()
		{
            switch (Ductility())
            {
                case EDuctility.Ductile:
                    return null;
                case EDuctility.Moderately:
                case EDuctility.Limited:
                    return mSeismicDesignCode.MaximumSlendernessRatio();
                default:
                    return null;
            }
        }

		public virtual double? SlendernessRatioOfIndividualPart()
		{
			return null;
		}

		public virtual double? MaximumSlendernessRatioOfIndividualPart()
		{
			return null;
		}

		/// <summary>
		/// All three probable resistances use gross area, the seismic Ry factor and the governing
		/// Fy. The compressive ones also take the factored compressive resistance Cr.
		/// </summary>
		public virtual double? ProbableTensileResistance()
		{
            return mSeismicDesignCode.ProbableTensileResistance(GetSectionArea(),
                mSeismicDesignCode.MaterialRy(), GetMaterialFy());
		}

		public virtual double? ProbableCompressiveResistance(double Cr)
		{
			return mSeismicDesignCode.ProbableCompressiveResistance(GetSectionArea(), 
				mSeismicDesignCode.MaterialRy(), GetMaterialFy(), Cr);
		}

		public virtual double? ProbablePostBucklingCompressiveResistance(double Cr)
		{
			return mSeismicDesignCode.ProbablePostBucklingCompressiveResistance(GetSectionArea(), 
				mSeismicDesignCode.MaterialRy(), GetMaterialFy(), Cr);
		}


		/// <summary>
		/// Returns |Tf * Modulus / (Mr * A)|. For example, Tf = 100, Modulus = 5, Mr = 50 and A =
		/// 10 give 1.0.
		/// </summary>
		private double GetReducingFactorDueToCombinedAxialTensionAndBending(double Tf, double A, double Mr, double Modulus)
		{
			return System.Math.Abs(Tf * Modulus / (Mr * A));
		}

		/// <summary>
		/// Returns |Mf / Mr|. For example, Mf = 60 and Mr = 50 give 1.2.
		/// </summary>
		private double GetRatioDueToBendingInCombinedAxialTensionAndBending(double Mf, double Mr)
		{
			return System.Math.Abs(Mf / Mr);
		}

		/// <summary>
		/// The unsupported-member tension and bending check applies only when the bending ratio
		/// strictly exceeds the tension reduction. With the numbers above, 1.2 &gt; 1.0 means it
		/// applies; Mf = 50 gives 1.0, which does not.
		/// </summary>
		private bool IsAxialTensionAndBendingForLaterallyUnsupportedMembersApplicable(double Tf, double Mf, double Mr, double A, double Modulus)
		{
			return MathEx.IsGreaterThan(GetRatioDueToBendingInCombinedAxialTensionAndBending(Mf, Mr),
				GetReducingFactorDueToCombinedAxialTensionAndBending(Tf, A, Mr, Modulus));
		}

		/// <summary>
		/// Class1 and Class2 qualify for the class 1 and 2 interaction; Class3, Class4 and any
		/// other class do not.
		/// </summary>
		protected bool AxialCompressionAndBendingClass1And2ForISectionApply(ESectionClass SectionClass)
		{
			switch (SectionClass)
			{
				case ESectionClass.Class1:
				case ESectionClass.Class2:
					return true;
				case ESectionClass.Class3:
				case ESectionClass.Class4:
					return false;
				default:
					return false;
			}
		}

		/// <summary>
		/// Hook for derived classes; the base supplies no beta factor.
		/// </summary>
		public virtual double? Beta(double? Lambday, ESectionClass SectionClass, bool IsCrossSectionalStrength)
		{
			return null;
		}

		/// <summary>
		/// Elastic buckling load about the r axis uses the r-axis inertia with Lr. Cet below pairs
		/// the t-axis inertia with Lt.
		/// </summary>
		public double Cer()
		{
			return mDesignCode.Ce(GetMaterialE(), GetSectionIrrP(), Lr.Value);
		}

		public double Cet()
		{
			return mDesignCode.Ce(GetMaterialE(), GetSectionIttP(), Lt.Value);
		}

		/// <summary>
		/// Each member amplification factor passes the frame type of its own axis, so a braced or
		/// unbraced setting on FrameTyper or FrameTypet changes only that axis's U1.
		/// </summary>
		public double U1rMember(double Omega1, double Cf, double Ce)
		{
			return mDesignCode.U1Member(FrameTyper, Omega1, Cf, Ce);
		}

		public double U1tMember(double Omega1, double Cf, double Ce)
		{
			return mDesignCode.U1Member(FrameTypet, Omega1, Cf, Ce);
		}

		public double U1rLTB(double Omega1, double Cf, double Ce)
		{
			return mDesignCode.U1LTBx(FrameTyper, Omega1, Cf, Ce);
		}

		public double U1tLTB(double Omega1, double Cf, double Ce)
		{
			return mDesignCode.U1Member(FrameTypet, Omega1, Cf, Ce);
		}

		/// <summary>
		/// The base ignores Beta and SectionClass and always uses the class 1 and 2 interaction.
		/// Derived classes override it for other classes.
		/// </summary>
		public virtual double AxialCompressionAndBendingStrength(double Cf, double Cr, double U1x, double Mfx, double Mrx,
			double U1y, double Mfy, double Mry, double? Beta, ESectionClass SectionClass)
		{
				return mDesignCode.AxialCompressionAndBendingForClass1AndClass2(Cf, Cr, U1x, Mfx, Mrx, U1y, Mfy, Mry);
		}

		public double GetAxialTensionAndBendingCrossSection(double Tf, double Tr, double Mfx, double Mrx, double Mfy, double Mry)
		{
			return mDesignCode.AxialTensionAndBending(Tf, Tr, Mfx, Mrx, Mfy, Mry);
		}

		/// <summary>
		/// Returns null when the member has continuous lateral-torsional restraint, or when the
		/// bending ratio does not exceed the tension reduction. Class1/2 uses the section's ZrrP
		/// and raw area. Class3 uses the modulus for the compressed side from GetSectionModulusr.
		/// Class4 uses the supplied effective modulus if present, otherwise the same side modulus.
		/// Any other class uses the computed effective modulus without the applicability test.
		/// </summary>
		public double? GetAxialTensionAndBendingMember(EElementInCompression ElementInCompression, double Tf, double Tr,
			double Mf, double Mr, ESectionClass SectionClass, double? EffectiveSectionModulus)
		{
			if (!ContinuousLateralTorsionalRestraint)
			{
				double Sr;

				switch (SectionClass)
				{
					case ESectionClass.Class1:
					case ESectionClass.Class2:

						if (IsAxialTensionAndBendingForLaterallyUnsupportedMembersApplicable(Tf, Mf, Mr, mSection.Area,
							mSection.ZrrP))
							return mDesignCode.AxialTensionAndBendingClass1and2UnsupportedMembers(
								Tf, Tr, Mf, Mr, mSection.ZrrP, mSection.Area);
						else
							return null;

					case ESectionClass.Class3:
						if (IsAxialTensionAndBendingForLaterallyUnsupportedMembersApplicable(Tf, Mf, Mr, GetSectionArea(),
							GetSectionModulusr(ElementInCompression)))
							return mDesignCode.AxialTensionAndBendingClass3and4UnsupportedMembers(Tf, Tr, Mf, Mr, 
								GetSectionModulusr(ElementInCompression), GetSectionArea());
						else
							return null;

					case ESectionClass.Class4:

						if (EffectiveSectionModulus.HasValue)
							Sr = EffectiveSectionModulus.Value;
						else
							Sr = GetSectionModulusr(ElementInCompression);

						if (IsAxialTensionAndBendingForLaterallyUnsupportedMembersApplicable(Tf, Mf, Mr,
							GetSectionArea(), Sr))
							return mDesignCode.AxialTensionAndBendingClass3and4UnsupportedMembers(Tf, Tr, Mf, Mr,
								Sr, GetSectionArea());
						else
							return null;
					default:
						return mDesignCode.AxialTensionAndBendingClass3and4UnsupportedMembers(Tf, Tr, Mf, Mr,
								EffectiveSectionModulusr(ElementInCompression), GetSectionArea());
				}
			}
			else
				return null;
		}

		/// <summary>
		/// The combined shear and bending check is reported as applicable exactly when a stiffener
		/// spacing has been entered.
		/// </summary>
		public bool ShearAndBendingApply()
		{
			return ClearDistanceBetweenStiffeners.HasValue;
		}

		/// <summary>
		/// Top uses the Pos modulus and Bottom the Neg modulus. WholeSection and any unlisted value
		/// take the smaller of the two. For example, Pos 120 and Neg 100 give 100 for WholeSection.
		/// </summary>
		protected double GetSectionModulusr(EElementInCompression ElementInCompression)
		{
			switch (ElementInCompression)
			{
				case EElementInCompression.WholeSection:
					return System.Math.Min(GetSectionZrrPPos(), GetSectionZrrPNeg());
				case EElementInCompression.TopElement:
					return GetSectionZrrPPos();
				case EElementInCompression.BottomElement:
					return GetSectionZrrPNeg();
				default:
					return System.Math.Min(GetSectionZrrPPos(), GetSectionZrrPNeg());
			}
		}

		private double GetSectionModulust(EElementInCompression ElementInCompression)
		{
			switch (ElementInCompression)
			{
				case EElementInCompression.WholeSection:
					return System.Math.Min(GetSectionZttPPos(), GetSectionZttPNeg());
				case EElementInCompression.TopElement:
					return GetSectionZttPPos();
				case EElementInCompression.BottomElement:
					return GetSectionZttPNeg();
				default:
					return System.Math.Min(GetSectionZttPPos(), GetSectionZttPNeg());
			}
		}

		/// <summary>
		/// The effective r-axis modulus is the effective r-axis inertia divided by the t-direction
		/// neutral-axis distance; the t-axis versions pair the other way. The base distance hooks
		/// return 0, so these results are meaningful only when a derived class overrides them.
		/// </summary>
		protected virtual double EffectiveSectionSrrPos()
		{
            return this.GetEffectiveInertiarrPos() / this.GetDistanceToNeutralAxistPos();
		}

		protected virtual double EffectiveSectionSrrNeg()
		{
			return this.GetEffectiveInertiarrNeg() / this.GetDistanceToNeutralAxistNeg();
		}

		protected virtual double EffectiveSectionSttPos()
		{
			return this.GetEffectiveInertiattPos() / this.GetDistanceToNeutralAxisrPos();
		}

		protected virtual double EffectiveSectionSttNeg()
		{
			return this.GetEffectiveInertiattNeg() / this.GetDistanceToNeutralAxisrNeg();
		}

		/// <summary>
		/// With no override, the non-effective inertia is 0, so the effective inertia equals the
		/// gross inertia.
		/// </summary>
		protected virtual double GetNonEffectiveInertiarrPos()
		{
			return 0;
		}

		protected virtual double GetNonEffectiveInertiarrNeg()
		{
			return 0;
		}

		protected virtual double GetNonEffectiveInertiattPos()
		{
			return 0;
		}

		protected virtual double GetNonEffectiveInertiattNeg()
		{
			return 0;
		}

		protected virtual double GetDistanceToNeutralAxisrPos()
		{
			return 0;
		}

		protected virtual double GetDistanceToNeutralAxisrNeg()
		{
			return 0;
		}

		protected virtual double GetDistanceToNeutralAxistPos()
		{
			return 0;
		}

		protected virtual double GetDistanceToNeutralAxistNeg()
		{
			return 0;
		}

		/// <summary>
		/// Effective inertia is the gross inertia minus the non-effective part. For example, Irr =
		/// 5000 and a non-effective 300 give 4700.
		/// </summary>
		protected virtual double GetEffectiveInertiarrPos()
		{
			return this.GetSectionIrrP() - this.GetNonEffectiveInertiarrPos();
		}

		protected virtual double GetEffectiveInertiarrNeg()
		{
			return this.GetSectionIrrP() - this.GetNonEffectiveInertiarrNeg();
		}

		protected virtual double GetEffectiveInertiattPos()
		{
			return this.GetSectionIttP() - this.GetNonEffectiveInertiattPos();
		}

		protected virtual double GetEffectiveInertiattNeg()
		{
			return this.GetSectionIttP() - this.GetNonEffectiveInertiattNeg();
		}

		/// <summary>
		/// Default areas of 0 feed rt. Derived classes override them to give the compression flange
		/// and web areas for the chosen side.
		/// </summary>
		protected virtual double GetCompressionFlangeArea(EElementInCompression ElementInCompression)
		{
			return 0;
		}

		protected virtual double GetCompressionWebArea(EElementInCompression ElementInCompression)
		{
			return 0;
		}

		/// <summary>
		/// Must be called before reclassifying with new Cf, PhiCy or compression side; otherwise
		/// the three getters below return the first cached results.
		/// </summary>
		public void InitializeFlexuralCompressionClass()
		{
			mSectionFlexuralCompressionClass = null;
			mFlangeFlexuralCompressionClass = null;
			mWebFlexuralCompressionClass = null;
		}

		/// <summary>
		/// Only the arguments of the first call after a reset matter. Later calls return the cached
		/// class whatever Cf, PhiCy or side they pass.
		/// </summary>
		public IFlexuralCompressionClass GetSectionFlexuralCompressionClass(double Cf, double PhiCy, EElementInCompression ElementInCompression)
		{
			if (mSectionFlexuralCompressionClass == null)
			{
				mSectionFlexuralCompressionClass = GetSectionBendingClassifier(ElementInCompression).FlexuralCompressionClass(Cf, PhiCy);
				return mSectionFlexuralCompressionClass;
			}
			else
				return mSectionFlexuralCompressionClass;
		}

		/// <summary>
		/// Builds a new bending classifier for the given side only on a cache miss; after that, the
		/// side argument is ignored until reset.
		/// </summary>
		public IFlexuralCompressionClass GetFlangeFlexuralCompressionClass(EElementInCompression ElementInCompression)
		{
			if (mFlangeFlexuralCompressionClass == null)
			{
				mFlangeFlexuralCompressionClass = GetSectionBendingClassifier(ElementInCompression).FlangeFlexuralCompressionClass();
				return mFlangeFlexuralCompressionClass;
			}
			else
				return mFlangeFlexuralCompressionClass;

		}

		public IFlexuralCompressionClass GetWebFlexuralCompressionClass(double Cf, double PhiCy, EElementInCompression ElementInCompression)
		{
			if (mWebFlexuralCompressionClass == null)
			{
				mWebFlexuralCompressionClass = GetSectionBendingClassifier(ElementInCompression).WebFlexuralCompressionClass(Cf, PhiCy);
				return mWebFlexuralCompressionClass;
			}
			else
				return mWebFlexuralCompressionClass;

		}

		/// <summary>
		/// Axial yield resistance from the gross area and the governing Fy, used by the flexural
		/// classification calls above.
		/// </summary>
		public double PhiCy()
		{
			return mDesignCode.PhiCy(mSection.Area, GetMaterialFy());
		}

		/// <summary>
		/// Yield moment per axis uses the side-dependent modulus from GetSectionModulusr or
		/// GetSectionModulust.
		/// </summary>
		public double MYieldingr(EElementInCompression ElementInCompression)
		{
			return mDesignCode.YieldMomentResistance(GetSectionModulusr(ElementInCompression), GetMaterialFy());
		}

		public double MYieldingt(EElementInCompression ElementInCompression)
		{
			return mDesignCode.YieldMomentResistance(GetSectionModulust(ElementInCompression), GetMaterialFy());
		}

		/// <summary>
		/// Plastic moments use the section's ZrrP and ZttP directly, so the compression side plays
		/// no part.
		/// </summary>
		public double Mpr()
		{
			return mDesignCode.PlasticMomentResistance(mSection.ZrrP, GetMaterialFy());
		}

		public double Mpt()
		{
			return mDesignCode.PlasticMomentResistance(mSection.ZttP, GetMaterialFy());
		}

		/// <summary>
		/// Same side selection as GetSectionModulusr, applied to the effective moduli: WholeSection
		/// or an unlisted value takes the smaller.
		/// </summary>
		public double EffectiveSectionModulusr(EElementInCompression ElementInCompression)
		{
            switch (ElementInCompression)
			{
				case EElementInCompression.WholeSection:
					return System.Math.Min(EffectiveSectionSrrPos(), EffectiveSectionSrrNeg());
				case EElementInCompression.TopElement:
					return EffectiveSectionSrrPos();
				case EElementInCompression.BottomElement:
					return EffectiveSectionSrrNeg();
				default:
					return System.Math.Min(EffectiveSectionSrrPos(), EffectiveSectionSrrNeg());
			}
		}

		public double EffectiveSectionModulust(EElementInCompression ElementInCompression)
		{
            switch (ElementInCompression)
			{
				case EElementInCompression.WholeSection:
					return System.Math.Min(EffectiveSectionSttPos(), EffectiveSectionSttNeg());
				case EElementInCompression.TopElement:
					return EffectiveSectionSttPos();
				case EElementInCompression.BottomElement:
					return EffectiveSectionSttNeg();
				default:
					return System.Math.Min(EffectiveSectionSttPos(), EffectiveSectionSttNeg());
			}
		}

		public double Mye(double Se)
		{
			return mDesignCode.EffectiveYieldMomentResistance(Se, GetMaterialFy());
		}

		/// <summary>
		/// Hook for derived classes; null means no thin-web correction applies.
		/// </summary>
		public virtual double? CorrectedThinWebMomentResistance(EElementInCompression ElementInCompression, double Mr,
			double Mf, double Cf, double PhiCy, double? EffectiveSectionModulus)
		{
			return null;
		}

		public virtual bool YieldAtServiceLoadApply()
		{
			return false;
		}

		public virtual bool LateralTorsionalBucklingApply()
		{
			return true;
		}

		public virtual double? CompressionFlangeInertia(EElementInCompression ElementInCompression)
		{
			return null;
		}

        /// <summary>
        /// The base ignores IsSingleCurvature. CompressionFlangeInertia must have a value, which
        /// the base CompressionFlangeInertia never supplies.
        /// </summary>
        public virtual double omega3(bool IsSingleCurvature, double Omega2, double? CompressionFlangeInertia)
		{
			return mDesignCode.omega3(Omega2, CompressionFlangeInertia.Value, GetSectionIttP());
		}

		/// <summary>
		/// Uses the distance between flange centroids and the two section inertias. The supplied
		/// flange inertia must be non-null.
		/// </summary>
		public virtual double betax(EElementInCompression ElementInCompression, double? CompressionFlangeInertia)
		{
			return mDesignCode.BetaxForMonosymmetricSections(GetDistanceBetweenFlangeCentroids(), CompressionFlangeInertia.Value, mSection.IttP, mSection.IrrP);
		}

		/// <summary>
		/// Top and Bottom return that flange's unbraced length. WholeSection and unlisted values
		/// take the larger. For example, top 3000 and bottom 6000 give 6000. Unset lengths are the
		/// member Length.
		/// </summary>
		public double Lb(EElementInCompression ElementInCompression)
		{
			switch (ElementInCompression)
			{
				case EElementInCompression.WholeSection:
					return System.Math.Max(LbTop.Value, LbBot.Value);
				case EElementInCompression.TopElement:
					return LbTop.Value;
				case EElementInCompression.BottomElement:
					return LbBot.Value;
				default:
					return System.Math.Max(LbTop.Value, LbBot.Value);
			}
		}

		public double MuDoublySymmetricSections(EElementInCompression ElementInCompression, double Omega2)
		{
			return mDesignCode.MuForDoubleSymmetricSections(Omega2, Lb(ElementInCompression),
				GetMaterialE(), GetMaterialG(), mSection.IttP, mSection.J, mSection.Cw);
		}

        public virtual double MuSinglySymmetricSections(EElementInCompression ElementInCompression, double Omega3, double Betax)
		{
			return mDesignCode.MuForMonosymmetricSections(Omega3, Lb(ElementInCompression), 
				GetMaterialE(), GetMaterialG(), GetSectionIttP(), GetSectionJ(), GetSectionCw(), Betax);
		}

		/// <summary>
		/// Lu and Lyr must have values. My is not used by the base version.
		/// </summary>
		public virtual double MrSinglySymmetricSections(EElementInCompression ElementInCompression, double Mp, double Mu, double Myr,
			double? Lu, double? Lyr, double? My)
		{
			return mDesignCode.MrForMonosymmetricSections(Mu, Mp, Myr, Lb(ElementInCompression), Lu.Value, Lyr.Value);
		}

		/// <summary>
		/// Uses the smaller of the positive and negative elastic moduli.
		/// </summary>
		public double Myr()
		{
			return mDesignCode.Myr(System.Math.Min(mSection.SrrPPos, mSection.SrrPNeg), GetMaterialFy());
		}

        /// <summary>
        /// CompressionFlangeInertia must be non-null. The flange and web area hooks are 0 unless a
        /// derived class overrides them.
        /// </summary>
        public virtual double rt(double? CompressionFlangeInertia, EElementInCompression ElementInCompression)
        {
			return mDesignCode.rt(CompressionFlangeInertia.Value, GetCompressionFlangeArea(ElementInCompression), GetCompressionWebArea(ElementInCompression));
        }

        public double Lu(double rt)
        {
            return mDesignCode.Lu(rt, GetMaterialE(), GetMaterialFy());
        }

        public double Lyr(double Myr, double Omega3, double Betax)
        {
            return mDesignCode.Lyr(Myr, Omega3, GetMaterialE(), GetMaterialG(), GetSectionIttP(), GetSectionJ(), GetSectionCw(), Betax);
        }


		/// <summary>
		/// When true, GetAxialTensionAndBendingMember skips the unsupported-member check and
		/// returns null.
		/// </summary>
		public bool ContinuousLateralTorsionalRestraint
		{
			get { return mContinuosLateralTorsionalRestraint; }
			set { mContinuosLateralTorsionalRestraint = value; }
		}

        public double? LbTop
		{
            get { return mLbTop == null ? Length : mLbTop; }
			set { mLbTop = value; }
		}

		public double? LbBot
		{
			get { return mLbBot == null ? Length : mLbBot; }
			set { mLbBot = value; }
		}

		/// <summary>
		/// Shear areas default to the section's web areas per axis. Derived classes may substitute
		/// others.
		/// </summary>
		protected virtual double GetShearAreat()
		{
			return GetSectionAwt();
		}

		protected virtual double GetShearArear()
		{
			return GetSectionAwr();
		}

		/// <summary>
		/// Null means no depth-to-thickness ratio is defined. Cvt, Fcrit, Fcret and the shear Fs
		/// methods need a derived override, because they read or test this value.
		/// </summary>
		protected virtual double? GetShearSectionDepthToThicknessRatiot()
		{
			return null;
		}

		protected virtual double? GetShearSectionDepthToThicknessRatior()
		{
			return null;
		}

		protected virtual double? GetShearSectionStiffenerDistanceToDepthRatiot()
		{
			return null;
		}

		/// <summary>
		/// kv must be non-null, and a derived class must supply the t-direction depth-to-thickness
		/// ratio.
		/// </summary>
		public virtual double? Cvt(double? kv)
		{
			return mDesignCode.WebShearCoefficient(GetMaterialE(), 
				GetMaterialFy(), kv.Value, GetShearSectionDepthToThicknessRatiot().Value);
		}

		public virtual double? kvr()
		{
            return mDesignCode.WebPlateBucklingCoefficientForWeakAxis();
        }

		public virtual double? Cvr(double? kv)
		{
			return mDesignCode.WebShearCoefficient(GetMaterialE(), GetMaterialFy(), kv.Value, GetShearSectionDepthToThicknessRatior().Value);
		}

        public virtual bool HasTwoFlanges()
        {
            return false;
        }

		/// <summary>
		/// A null Cvr gives a null resistance; otherwise the buckling formula is applied to the
		/// r-direction shear area.
		/// </summary>
		public virtual double? FactoredShearResistancer(double? Cvr)
		{
			if (Cvr != null)
				return mDesignCode.FactoredShearBucklingResistanceForCrossSections(GetShearArear(), GetMaterialFy(), Cvr.Value);
			
			return null;
		}

		/// <summary>
		/// Picks a formula in this order. A given ultimate shear stress wins. Otherwise a Cvt
		/// strictly below 1 uses shear buckling. Otherwise the plain yield formula for sections
		/// without two flanges is used. For example, Cvt = 0.8 uses buckling, and Cvt = 1.0 or null
		/// falls through to the last line.
		/// </summary>
		public virtual double FactoredShearResistancet(double? UltimateShearStress, double? Cvt)
        {
            if (UltimateShearStress != null)
                return mDesignCode.FactoredShearResistance(GetShearAreat(), UltimateShearStress.Value);

			if (Cvt != null && MathEx.IsLessThan(Cvt.Value, 1))
				return mDesignCode.FactoredShearBucklingResistanceForCrossSections(GetShearAreat(), GetMaterialFy(), Cvt.Value);

			return mDesignCode.FactoredShearResistanceForCrossSectionsNotHavingTwoFlanges(GetShearAreat(), GetMaterialFy());
		}

        /// <summary>
        /// Returns null when no depth-to-thickness ratio is defined; otherwise the code combines
        /// kv, ka and the two critical stresses.
        /// </summary>
        public double? FsStiffenedt(double kv, double ka, double Fcri, double Fcre)
        {
            if (GetShearSectionDepthToThicknessRatiot() != null)
                return mDesignCode.StiffenedWebFs(GetShearSectionDepthToThicknessRatiot().Value, GetMaterialFy(),
			kv, ka, Fcri, Fcre);

			return null;
		}

		public double? FsUnstiffenedt()
        {
            if (GetShearSectionDepthToThicknessRatiot() != null)
                return mDesignCode.UnstiffenedWebFs(GetShearSectionDepthToThicknessRatiot().Value, GetMaterialFy());

			return null;
        }

		/// <summary>
		/// Null when no stiffener-spacing-to-depth ratio exists. kat below calls .Value on the same
		/// hook and needs it defined.
		/// </summary>
		public virtual double? kvt()
        {
			if (GetShearSectionStiffenerDistanceToDepthRatiot() != null)
                return mDesignCode.kv(GetShearSectionStiffenerDistanceToDepthRatiot().Value);

			return null;
        }

        public double kat()
        {
			return mDesignCode.ka(GetShearSectionStiffenerDistanceToDepthRatiot().Value);
        }

        public double Fcrit(double kv)
        {
            return mDesignCode.Fcri(GetShearSectionDepthToThicknessRatiot().Value, GetMaterialFy(), kv);
        }

        public double Fcret(double kv)
        {
			return mDesignCode.Fcre(GetShearSectionDepthToThicknessRatiot().Value, kv);
        }

		public double? ClearDistanceBetweenStiffeners
		{
			get { return mClearDistanceBetweenStiffeners; }
			set { mClearDistanceBetweenStiffeners = value; }
		}

		/// <summary>
		/// Amplification is used only when the amplified first-order method is selected and the
		/// analysis type is first-order elastic.
		/// </summary>
		public bool AmplificationApply()
		{
			return AmplifiedFirstOrderAnalysisMethod && AnalysisType == EAnalysisType.FirstOrderElastic;
		}

		/// <summary>
		/// A seismic design adds Rd to the code's sway amplification. All three nullable arguments
		/// must have values, and StoryHeight falls back to Length when not set.
		/// </summary>
		public double U2(double? SumCf, double? SumVf, double? Deltaf)
		{
            if (IsSeismicDesign())
			    return mSeismicDesignCode.U2(SumCf.Value, SumVf.Value, Deltaf.Value, StoryHeight.Value, mSeismicDesignCriteria.Rd.Value);
            else
                return mDesignCode.U2(SumCf.Value, SumVf.Value, Deltaf.Value, StoryHeight.Value);

		}

		/// <summary>
		/// The warning applies only in seismic design with a known U2 strictly above 1.20. For
		/// example, 1.20 gives no warning and 1.21 does.
		/// </summary>
		public bool U2WarningApply(double? U2)
		{
			return IsSeismicDesign() && U2 != null && MathEx.IsGreaterThan(U2.Value, 1.20);
		}

		public EAnalysisType AnalysisType
		{
			get { return mAnalysisType; }
			set { mAnalysisType = value; }
		}

		public bool AmplifiedFirstOrderAnalysisMethod
		{
			get { return mAmplifiedFirstOrderAnalysisMethod; }
			set { mAmplifiedFirstOrderAnalysisMethod = value; }
		}

		public double? StoryHeight
		{
			get { return mStoryHeight == null ? Length : mStoryHeight; }
			set { mStoryHeight = value; }
		}

		public virtual bool CombinedBendingAndTorsionApply()
		{
			return false;
		}

        /// <summary>
        /// The normal stress limit for bending plus torsion is simply the governing Fy.
        /// </summary>
        public double? BendingAndTorsionNormalStressStrength()
        {
            return GetMaterialFy();
        }

		/// <summary>
		/// Each axis picks its own modulus from its own compressed side before the code adds the
		/// bending and warping stresses.
		/// </summary>
		public double BendingAndTorsionNormalStresses(EElementInCompression ElementInCompressionr, 
			EElementInCompression ElementInCompressiont ,double Mx, double My, double Mfl, double SyFlange, double Beta)
		{
			return mDesignCode.BendingAndTorsionNormalStresses(Mx, GetSectionModulusr(ElementInCompressionr), 
				My, GetSectionModulust(ElementInCompressiont), Mfl, SyFlange, Beta);
		}

		public virtual double FlangeElasticModulus(EElementInCompression ElementInCompression)
		{
			return mDesignCode.FlangeSectionModulusForIShapedSections(GetSectionModulust(ElementInCompression));
		}

		/// <summary>
		/// Position divided by Ls. For example, 1500 on a 6000 torsion length gives 0.25.
		/// </summary>
		public double ConcentratedTorqueRelativePosition()
		{
			return ConcentratedTorquePosition / Ls.Value;
		}

		public double PureTorsionToWarpingTorsionStiffnessRatio()
		{
			return mDesignCode.PureTorsionToWarpingStiffnessRatio(GetMaterialE(), GetMaterialG(), mSection.J, mSection.Cw);
		}

		public double StiffnessRationPerLength(double u)
		{
			return mDesignCode.StiffnessRatioPerLength(u, Ls.Value);
		}

		/// <summary>
		/// Concentrated torque uses the relative position a. Uniform and any unlisted type use the
		/// uniform formula.
		/// </summary>
		public virtual double BetaCorrectionFactor(double a, double uL)
		{
			switch (TorqueType)
			{
				case ETorqueType.Concentrated:
					return mDesignCode.BetaConcentratedTorque(a, uL);
				case ETorqueType.Uniform:
					return mDesignCode.BetaUniformTorque(uL);
				default:
					return mDesignCode.BetaUniformTorque(uL);
			}
		}

		/// <summary>
		/// A derived class must override GetDistanceFromTopFlangeToShearCenter, since the base
		/// returns null and .Value is taken here.
		/// </summary>
		public double FlangeMoment(double LateralShear, double Torsion)
		{
			return mDesignCode.TorsionDueToLateralShear(GetDistanceFromTopFlangeToShearCenter().Value, 
				GetDistanceBetweenFlangeCentroids(),
				LateralShear, Torsion, Ls.Value);
		}

		protected virtual double? GetDistanceFromTopFlangeToShearCenter()
		{
			return null;
		}

		public ETorqueType TorqueType
		{
			get { return mTorqueType; }
			set { mTorqueType = value; }
		}

		public double ConcentratedTorquePosition
		{
			get { return mConcentatedTorquePosition; }
			set { mConcentatedTorquePosition = value; }
		}

		public ELoadHeightPosition LoadHeightPosition
		{
			get { return mLoadLocation; }
			set { mLoadLocation = value; }
		}

        public void InitializeAxialCompressionClass()
        {
            mAxialCompressionClass = null;
        }

        /// <summary>
        /// Classified once from the compression classifier and cached until
        /// InitializeAxialCompressionClass clears it.
        /// </summary>
        public IAxialCompressionClass GetCompressionClass()
        {
            if (mAxialCompressionClass == null)
            {
                mAxialCompressionClass = GetSectionCompressionClassifier().AxialCompressionClass();
                return mAxialCompressionClass;
            }
            else
                return mAxialCompressionClass;
        }

		public ESectionClass AxialCompressionSectionClass()
		{
			return GetCompressionClass().SectionClass;
		}

		public double AxialCompressionWidthToThicknessRatio()
		{
			return GetCompressionClass().Ratio;
		}

		public double AxialCompressionWidthToThicknessRatioLimit()
		{
			return GetCompressionClass().Limit;
		}

        /// <summary>
        /// No warning when warnings are off, when the compressive load is zero, or for tension-only
        /// members. Otherwise it warns when the slenderness strictly exceeds the code's compression
        /// maximum.
        /// </summary>
        public bool AxialCompressionMaximumSlendernessWarningApply(double PsCompression, double Slenderness)
        {
            if (!ConsiderSlendernessWarnings)
                return false;

			return !MathEx.IsZero(PsCompression) && MemberAxialCondition != EMemberAxialCondition.TensionOnly &&
				MathEx.IsGreaterThan(Slenderness, mDesignCode.AxialCompressionMaximumSlendernessRatio());
        }

		/// <summary>
		/// The base uses the hot-rolled value of n; derived classes may override it for other
		/// manufacture.
		/// </summary>
		public virtual double ParameterForCompressiveResistance()
		{
			return mDesignCode.ParameterForCompressiveResistanceForHotRolled();
		}

		/// <summary>
		/// Slenderness about each axis is K times that axis's length over its radius of gyration,
		/// as computed by the code.
		/// </summary>
		public virtual double? SlendernessRatiox(double Kr)
		{
			return mDesignCode.SlendernessRatio(Kr, Lr.Value, mSection.RrrP);
		}

		public virtual double? SlendernessRatioy(double Kt)
		{
			return mDesignCode.SlendernessRatio(Kt, Lt.Value, mSection.RttP);
		}

        public virtual bool FlexuralTorsionalBucklingApply()
        {
            return !ContinuousFlexuralTorsionalRestraint;
        }

		/// <summary>
		/// The base takes the torsional elastic stress Fez as governing and ignores Fex and Fey.
		/// </summary>
		public virtual double FeFlexuralTorsionalBuckling(double Fex, double Fey, double Fez)
        {
			return Fez;
        }

        /// <summary>
        /// When ConsiderProbableYieldStress is set, the probable yield stress replaces Fy, which
        /// requires a seismic code.
        /// </summary>
        public double lambda(double Fe, bool ConsiderProbableYieldStress)
		{
			if (ConsiderProbableYieldStress)
				return mDesignCode.lambda(ProbableYieldStress(), Fe);
			else
				return mDesignCode.lambda(GetMaterialFy(), Fe);
		}

		public double lambda(double Fe)
		{
			return lambda(Fe, false);
		}

		public double Fe(double SlendernessRatio)
		{
			return mDesignCode.Fe(mMaterial.E, SlendernessRatio);
		}

        /// <summary>
        /// Uses the torsional length Ls, together with section torsion, warping and r0 values.
        /// </summary>
        public double Fez(double Kz)
        {
			return mDesignCode.Fez(mMaterial.E, mMaterial.G, mSection.Area, mSection.J, mSection.Cw, Kz, Ls.Value, mSection.r0);
        }

        /// <summary>
        /// Class4 sections use the EffectiveArea argument. Every other class uses the gross area
        /// and ignores that argument. The probable yield stress replaces Fy when requested.
        /// </summary>
        public double FactoredAxialCompressionResistance(ESectionClass SectionClass, double Lambda, double n, double EffectiveArea, bool ConsiderProbableYieldStress)
		{
			double Fy;

			Fy = GetMaterialFy();

			if (ConsiderProbableYieldStress)
				Fy = ProbableYieldStress();

			if (SectionClass == ESectionClass.Class4)
				return mDesignCode.FactoredAxialCompressionResistance(SectionClass, EffectiveArea, Fy, Lambda, n);
			else
				return mDesignCode.FactoredAxialCompressionResistance(SectionClass, mSection.Area, Fy, Lambda, n);
		}

		public double FactoredAxialCompressionResistance(ESectionClass SectionClass, double Lambda, double n, double EffectiveArea)
		{
			return FactoredAxialCompressionResistance(SectionClass, Lambda, n, EffectiveArea, false);
		}

		/// <summary>
		/// Only Class4 sections get an effective area, equal to the gross area minus the
		/// compression classifier's total reduction. For example, 5000 minus 600 gives 4400. Other
		/// classes return null.
		/// </summary>
		public double? EffectiveArea()
		{
			if (GetCompressionClass().SectionClass == ESectionClass.Class4)
				return mSection.Area - GetSectionCompressionClassifier().TotalReductionArea();

			return null;
		}

        /// <summary>
        /// Warns only when warnings are on, the compressive load is non-zero, and both the maximum
        /// spacing and the actual spacing are known. The warning fires when the actual spacing
        /// strictly exceeds the maximum. The base hooks return null, so it is false unless
        /// overridden.
        /// </summary>
        public bool IntermediateConnectiorWarningApplyInCompression(double PsCompression, double? SlendernessRatior, double? SlendernessRatiot)
		{
            if (ConsiderSlendernessWarnings && !MathEx.IsZero(PsCompression))
            {
				if (GetMaximumIntermediateConnectorSpacingForAxialCompression(SlendernessRatior, SlendernessRatiot) != null &&
					IntermediateConnectorSpacing() != null)
					return MathEx.IsGreaterThan(IntermediateConnectorSpacing().Value, GetMaximumIntermediateConnectorSpacingForAxialCompression(SlendernessRatior, SlendernessRatiot).Value);
            }

			return false;
		}

		public virtual double? IntermediateConnectorSpacing()
		{
			return null;
		}
        
        public virtual double? GetMaximumIntermediateConnectorSpacingForAxialCompression(double? SlendernessRatior, double? SlendernessRatiot)
        {
			return null;
        }

		public EEffectiveLengthFactorValueType EffectiveLengthFactorValueType
		{
			get { return mEffectivelLengthFactorValueType; }
			set { mEffectivelLengthFactorValueType = value; }
		}

		/// <summary>
		/// When not set explicitly, Kr and Kt come from the code using a frame type, the axis end
		/// conditions and the value type.
		/// </summary>
		public double? Kr
		{
			get { return mKr == null ? mDesignCode.EffectiveLengthFactors(FrameTypet, CompressionEndConditionsr, EffectiveLengthFactorValueType) : mKr; }
			set { mKr = value; }
		}

		public double? Kt
		{
			get { return mKt == null ? mDesignCode.EffectiveLengthFactors(FrameTyper, CompressionEndConditionst, EffectiveLengthFactorValueType) : mKt; }
			set { mKt = value; }
		}

		/// <summary>
		/// Ks defaults to 1 when no torsional effective length factor is set.
		/// </summary>
		public double? Ks
		{
			get { return mKs == null ? 1 : mKs; }
			set { mKs = value; }
		}

		public double? Lr
		{
			get { return mLr == null ? Length : mLr; }
			set { mLr = value; }
		}

		public double? Lt
		{
			get { return mLt == null ? Length : mLt; }
			set { mLt = value; }
		}

		public double? Ls
		{
			get { return mLs == null ? Length : mLs; }
			set { mLs = value; }
		}

		public bool ContinuousFlexuralTorsionalRestraint
		{
			get { return mContinuosFlexuralTorsionalRestraint; }
			set { mContinuosFlexuralTorsionalRestraint = value; }
		}

		public ECompressionEndConditions CompressionEndConditionsr
		{
			get { return mCompressionEndConditionsr; }
			set { mCompressionEndConditionsr = value; }
		}

		public ECompressionEndConditions CompressionEndConditionst
		{
			get { return mCompressionEndConditionst; }
			set { mCompressionEndConditionst = value; }
		}

		public EManufacturingCategory ManufacturingCategory
		{
			get { return mManufacturingCategory; }
			set { mManufacturingCategory = value; }
		}

		public EFrameType FrameTyper
        {
			get { return mFrameTyper; }
            set { mFrameTyper = value; }
        }

		public EFrameType FrameTypet
        {
            get { return mFrameTypet; }
            set { mFrameTypet = value; }
        }

		public EStructureType StructureType
		{
			get { return mStructureType; }
			set { mStructureType = value; }
		}

		public EMemberAxialCondition MemberAxialCondition
		{
			get { return mMemberAxialCondition; }
			set { mMemberAxialCondition = value; }
		}

		public virtual ISingleAngleMemberDesignCriteria09 SingleAngleMemberDesignCriteria
		{
			get { return null; }
		}

		public IBuiltUpMemberDesignCriteria09 BuiltUpMemberDesignCriteria
		{
			get { return mBuiltUpDesignCriteria; }
		}

		public ISeismicDesignCriteria09 SeismicDesignCriteria
		{
			get { return mSeismicDesignCriteria; }
		}

		/// <summary>
		/// Creates the classifier and lets the derived class add its segments on the first call
		/// only. Later calls reuse it.
		/// </summary>
		private CSectionClassifier GetSectionCompressionClassifier()
		{
			if (mSectionCompressionClassifier == null)
			{
				mSectionCompressionClassifier = new CSectionClassifier(mDesignCode);
				AddSegmentsToCompressionClassification(mSectionCompressionClassifier);
			}

			return mSectionCompressionClassifier;
		}

		/// <summary>
		/// Rebuilds the classifier on each call, so the segments always match the
		/// ElementInCompression passed. The cached flexural classes keep this from running on every
		/// lookup.
		/// </summary>
		private CSectionClassifier GetSectionBendingClassifier(EElementInCompression ElementInCompression)
		{
				mSectionBendingClassifier = new CSectionClassifier(mDesignCode);
				AddSegmentsToBendingClassification(mSectionBendingClassifier, ElementInCompression);

			return mSectionBendingClassifier;
		}

		/// <summary>
		/// Scans the material's Fy array for the largest value; the array must hold at least one
		/// entry.
		/// </summary>
		private double GetMaximumMaterialFy()
		{
			double Fy = mMaterial.Fy[0];

			for (int i = 1; i < mMaterial.Fy.Length; i++)
				if (MathEx.IsGreaterThan(mMaterial.Fy[i], Fy))
					Fy = mMaterial.Fy[i];

			return Fy;
		}

		/// <summary>
		/// Starts from the first entry, then takes any smaller entry that is not zero. For example,
		/// [350, 300, 0] gives 300.
		/// </summary>
		private double GetMinimumMaterialFy()
		{
			double Fy = mMaterial.Fy[0];

			for (int i = 1; i < mMaterial.Fy.Length; i++)
				if (MathEx.IsLessThan(mMaterial.Fy[i], Fy) && !MathEx.IsZero(mMaterial.Fy[i]))
					Fy = mMaterial.Fy[i];

			return Fy;
		}

		/// <summary>
		/// Thicker than the material's limit uses the smallest Fy; at or below the limit uses the
		/// largest.
		/// </summary>
		protected double GetMaterialFy(double Thickness)
		{
			if (MathEx.IsGreaterThan(Thickness, mMaterial.ThicknessLimit))
				return GetMinimumMaterialFy();
			else
				return GetMaximumMaterialFy();
		}

		/// <summary>
		/// With no thickness given, the base uses the largest Fy. Derived classes may override it
		/// to apply a thickness.
		/// </summary>
		protected virtual double GetMaterialFy()
		{
			return GetMaximumMaterialFy();
		}

		protected bool IsSeismicDesign()
        {
			return mSeismicDesignCode != null;
        }

		public double FactoredTensileYieldingResistance()
		{
			return mDesignCode.FactoredTensileYieldingResistance(mSection.Area, GetMaterialFy());
		}

		/// <summary>
		/// Uses Ane, which defaults to the gross area, with the ultimate strength Fu.
		/// </summary>
		public double FactoredTensileRuptureResistance()
		{
			return mDesignCode.FactoredTensileRuptureResistance(Ane.Value, mMaterial.Fu);
		}

		/// <summary>
		/// Uses K = 1, the Lr length and the smaller of the two radii of gyration.
		/// </summary>
		public double TensionSlendernessRatio()
		{
			return mDesignCode.SlendernessRatio(1, Lr.Value, System.Math.Min(GetSectionRrrP(), GetSectionRttP()));
		}

        /// <summary>
        /// No warning when warnings are off, when the tensile load is zero, or for compression-only
        /// members. The limit depends on StructureType.
        /// </summary>
        public bool AxialTensionMaximumSlendernessWarningApply(double PsTension, double Slenderness)
        {
            if (!ConsiderSlendernessWarnings)
                return false;

			return !MathEx.IsZero(PsTension) && MemberAxialCondition != EMemberAxialCondition.CompressionOnly &&
				MathEx.IsGreaterThan(Slenderness, mDesignCode.AxialTensionMaximumSlendernessRatio(StructureType));
        }

		/// <summary>
		/// Mirrors the compression version but uses the tension maximum spacing hook, which
		/// defaults to null.
		/// </summary>
		public bool IntermediateConnectiorInTensionWarningApply(double PsTension)
		{
			if (!MathEx.IsZero(PsTension) && ConsiderSlendernessWarnings)
				if (GetMaximumIntermediateConnectorSpacingForAxialTension() != null && 
					IntermediateConnectorSpacing() != null)
					return MathEx.IsGreaterThan(IntermediateConnectorSpacing().Value,
						GetMaximumIntermediateConnectorSpacingForAxialTension().Value);

			return false;
		}

		public virtual double? GetMaximumIntermediateConnectorSpacingForAxialTension()
		{
			return null;
		}

		/// <summary>
		/// Returns the gross area until an explicit net effective area is assigned.
		/// </summary>
		public double? Ane
		{
			get { return mAne == null ? mSection.Area : mAne; }
			set { mAne = value; }
		}
	}
}
