/*
 * Computes the intermediate values of a steel member check: slenderness ratios, plastic moments,
 * lateral-torsional buckling, flange and web local buckling, tension flange yielding, leg local
 * buckling, critical stresses and bracing demands. Each result is a property or method that is
 * recomputed on every read from five collaborators held in fields: the design code, the section,
 * the material, the section classification and the design criteria. Most members branch on
 * mSection.Shape and cast mSection to the matching shape interface. The moment sign
 * (PositiveMoment) picks the flange, modulus and unbraced length. Composite results such as LTB_Mn
 * read lower ones (Lp_IC, Lr_IC, LTB_Fcr, LTB_Rpc_IC), so one read can trigger many
 * recalculations.
 */
using System;
using System.Linq;
using MathExtensions;
using SteelCollection;
using AISCSteelDesign.AISC360_05.DesignCode;

namespace AISCSteelDesign.AISC360_05
{
	/// <summary>
	/// Serves both result interfaces from one object. Shapes a formula does not cover get 0, or 1
	/// for the reduction factors Rpc and Rpg.
	/// </summary>
	class CAISC360MemberIntermediateResults : IAISC360MemberIntermediateResults2, IAISC360MemberIntermediateResults
	{
		/// <summary>
		/// The constructor sets these fields and nothing reassigns them. Results follow the current
		/// state of the criteria, so changing CurrentForceMr, PositiveMoment or the lengths between
		/// reads changes the answers.
		/// </summary>
		private CDesignCode360_05 mDesignCode;
		private ISteelSection mSection;
		private ISteelMaterial mMaterial;
		private CAISC360SectionClassification mSectionClassification;
		private CAISC360DesignCriteria mDesignCriteria;
		/// <summary>
		/// Stores the references without checks. A null argument surfaces at the first member that
		/// dereferences it.
		/// </summary>
		public CAISC360MemberIntermediateResults(CDesignCode360_05 DesignCode, ISteelSection Section, ISteelMaterial Material, CAISC360SectionClassification SectionClassification, CAISC360DesignCriteria DesignCriteria)
		{
			mDesignCode = DesignCode;
			mSection = Section;
			mMaterial = Material;
			mSectionClassification = SectionClassification;
			mDesignCriteria = DesignCriteria;
		}
		/// <summary>
		/// With compression (CurrentForcePs &gt; 0), Cbr is scaled by sqrt(1 +
		/// Ps/(Pe/ShearPhiOmega)). Pe is ElasticFlexuralBuckling evaluated at E and
		/// GetLb()/sqrt(IttP). For example, Ps = 100 and a quotient of 400 give sqrt(1.25) = 1.118
		/// × Cbr. Zero or tension returns Cbr unchanged.
		/// </summary>
		public double GetCurrentCbr()
		{
			if (mDesignCriteria.CurrentForcePs > 0)
				return Math.Sqrt(1 + mDesignCriteria.CurrentForcePs / (mDesignCode.ElasticFlexuralBuckling(mMaterial.E, GetLb() / Math.Sqrt(mSection.IttP)) / mDesignCode.ShearPhiOmega)) * mDesignCriteria.Cbr;
			return mDesignCriteria.Cbr;
		}

		/// <summary>
		/// Treats the compression flange chosen by PositiveMoment as a rectangle: t·B³/12. For
		/// example, B = 200 and t = 10 give 6.667e6.
		/// </summary>
		private double GetMomentOfInertiaOfCompressionFlangeAboutMinorAxis()
		{
			double B = 0;
			double t = 0;
			mSection.GetCompressionFlange(mDesignCriteria.PositiveMoment, out B, out t);
			return t *Math.Pow(B, 3) / 12;
		}
		/// <summary>
		/// Starts from K·L/r for the requested axis with the default equation text. For example, K
		/// = 1, L = 3000 and r = 50 give 60. Built-up sections then replace this with the code's
		/// equivalent ratio and text. Angles are checked last, so for an angle the angle result
		/// wins when it qualifies.
		/// </summary>
		private void CalculateKL_r(EAxis Axis, out double KL_r, out string Eqn)
		{
			KL_r = 0;
			Eqn = "(Sec. E2)";
			double K = (Axis == EAxis.eR) ? mDesignCriteria.Kr : mDesignCriteria.Kt;
			double L = (Axis == EAxis.eR) ? mDesignCriteria.Lr : mDesignCriteria.Lt;
			double r = (Axis == EAxis.eR) ? mSection.Rrr : mSection.Rtt;
			KL_r = K * L / r;
			if (mSection is ISteelBuiltUpSection)
			{
				ISteelBuiltUpSection steelBuilUpSection = (ISteelBuiltUpSection)mSection;
				ISectionBuiltUpProperties propertiesSectionX = (Axis == EAxis.eR) ? steelBuilUpSection.BuiltUpPropertiesr : steelBuilUpSection.BuiltUpPropertiest;
				KL_r = mDesignCode.EquivalentEffectiveSlendernessRatioForBuiltUpSections(mSection, KL_r, propertiesSectionX, out Eqn);
			}
			if (mSection.Shape == ESteelSectionShape.eShapeAngle)
			{
				ISteelLSection lSectionSection = (ISteelLSection)mSection;
				double l;
				// Equal legs use the axis length L. Unequal legs use Lr or Lt depending on
				// ConnectedThroughWidth, whatever axis was asked for.
				if (lSectionSection.b.IsEqual(lSectionSection.d))
					l = L;
				else
				{
					if (mDesignCriteria.ConnectedThroughWidth)
						l = mDesignCriteria.Lr;
					else
						l = mDesignCriteria.Lt;
				}
				string KL_rText;
				double KL_rMajorOfAngle = mDesignCode.EquivalentEffectiveSlendernessRatioForAngles(l, lSectionSection, mDesignCriteria.PlanarElement, mDesignCriteria.ConnectedThroughWidth, out KL_rText);
				// The angle ratio is adopted only up to 200. Above that, KL_r and Eqn keep the
				// earlier values.
				if (KL_rMajorOfAngle <= 200)
				{
					KL_r = KL_rMajorOfAngle;
					Eqn = KL_rText;
				}
			}
		}
		/// <summary>
		/// True only for an L section when both CurrentForceMr and CurrentForceMt are nonzero.
		/// Otherwise the angle formulas take their 0.8-scaled branches.
		/// </summary>
		private bool SingleAnglePrincipalAxis
		{
			get
			{
				if (mSection is ISteelLSection)
				{
					ISteelLSection lSectionSection = (ISteelLSection)mSection;
					if (!mDesignCriteria.CurrentForceMr.IsZero() && !mDesignCriteria.CurrentForceMt.IsZero())
						return true;
				}
				return false;
			}
		}
		/// <summary>
		/// Custom sections defer to the design code's symmetry test. Wide flanges and channels
		/// count as true, and every other shape is false.
		/// </summary>
		private bool IsDoubleSymetricISectionOrChannel()
		{
			switch (mSection.Shape)
			{
				case ESteelSectionShape.eShapeCustomSteelSection :
					return mDesignCode.IsCustomSectionDoubleSymmetric(mSection);
				case ESteelSectionShape.eShapeWideFlange :
					return true;
				case ESteelSectionShape.eShapeChannel :
					return true;
				case ESteelSectionShape.eShapeCruciformed :
					return false;
				case ESteelSectionShape.eShapeIWithChannelCap :
					return false;
				default:
					return false;
			}
		}
		private void CalculateFlangeClassificationForFlangeLocaBuckling(out double Lambdaf, out double Lambdapf, out double Lambdarf)
		{
			Lambdaf = 0;
			Lambdapf = 0;
			Lambdarf = 0;
			if (mDesignCode.IsICSection(mSection) || mSection.Shape == ESteelSectionShape.eShapeBox ||
				mSection.Shape == ESteelSectionShape.eShapeSquareHollowStructural ||
				mSection.Shape == ESteelSectionShape.eShapeTee ||
				mSection.Shape == ESteelSectionShape.e2Angles ||
				mSection.Shape == ESteelSectionShape.eShapeAngle)
			{
				ESlendernessClassification w;
				mSectionClassification.GetFlexureValues(ESectionSegment.eFlange, ECompressionFlange.eCriticalFlange, out w, out Lambdaf, out Lambdapf, out Lambdarf);
				if (mSection is ISteelBuiltUpISection)
				{
					ISteelBuiltUpISection iCustomSection = (ISteelBuiltUpISection)(mSection);
					Lambdaf = mDesignCriteria.PositiveMoment ? iCustomSection.bfTop / 2 / iCustomSection.tfTop : iCustomSection.bfBot / 2 / iCustomSection.tfBot;
				}
			}
		}
		/// <summary>
		/// Shapes other than I/C, box and square HSS are left as slender with all three numbers 0.
		/// GetLTB_WebClassification therefore reports them as slender.
		/// </summary>
		private void CalculateWebClassificatiobForLateralTorsionalBuckling(out ESlendernessClassification Classification, out double Lambdaw, out double Lambdapw, out double Lambdarw)
		{
			Classification = ESlendernessClassification.eClassSlender;
			Lambdaw = 0;
			Lambdapw = 0;
			Lambdarw = 0;
			if (mDesignCode.IsICSection(mSection) || mSection.Shape == ESteelSectionShape.eShapeBox ||
				mSection.Shape == ESteelSectionShape.eShapeSquareHollowStructural)
				mSectionClassification.GetFlexureValues(ESectionSegment.eWeb, GetFlexuralCriticalFlange(), out Classification, out Lambdaw, out Lambdapw, out Lambdarw);
		}
		/// <summary>
		/// Unlike the LTB variant, this one asks the classifier for any shape.
		/// </summary>
		private void CalculateFlexureWebClassification(out ESlendernessClassification Classification, out double Slenderness, out double CompactLimit, out double NonCompactLimit)
		{
			mSectionClassification.GetFlexureValues(ESectionSegment.eWeb, GetFlexuralCriticalFlange(), out Classification, out Slenderness, out CompactLimit, out NonCompactLimit);
		}
		/// <summary>
		/// With no major-axis moment the bottom flange is used whatever PositiveMoment says.
		/// Otherwise positive moment means the top flange.
		/// </summary>
		private ECompressionFlange GetFlexuralCriticalFlange()
		{
			if (mDesignCriteria.CurrentForceMr.IsZero())
				return ECompressionFlange.eBottomFlange;
			else
			{
				if (mDesignCriteria.PositiveMoment)
					return ECompressionFlange.eTopFlange;
				else
					return ECompressionFlange.eBottomFlange;
			}
		}
		/// <summary>
		/// Keeps only the classification from the flexural web check.
		/// </summary>
		private ESlendernessClassification GetWebClassification()
		{
			double lambda;
			double limit1;
			double limit2;
			ESlendernessClassification Classification;
			CalculateFlexureWebClassification(out Classification, out lambda, out limit1, out limit2);
			return Classification;
		}
		/// <summary>
		/// Keeps only the classification from the LTB web check, so it is slender for shapes that
		/// check skips.
		/// </summary>
		protected ESlendernessClassification GetLTB_WebClassification()
		{
			double lambda;
			double limit1;
			double limit2;
			ESlendernessClassification Classification;
			CalculateWebClassificatiobForLateralTorsionalBuckling(out Classification, out lambda, out limit1, out limit2);
			return Classification;
		}
		/// <summary>
		/// Keeps only the web slenderness from the flexural web check.
		/// </summary>
		private double GetWebLambda()
		{
			double lambda;
			double limit1;
			double limit2;
			ESlendernessClassification Classificartion;
			CalculateFlexureWebClassification(out Classificartion, out lambda, out limit1, out limit2);
			return lambda;
		}
		public double TensionSlenderness
		{
			get
			{
				// Uses the smaller of RrrP and RttP. For example, Length 4000 with radii 40 and 25
				// gives 160.
				return mDesignCriteria.Length / Math.Min(mSection.RrrP, mSection.RttP);
			}
		}
		public double KL_rr
		{
			get
			{
				double result = 0;
				string text = "";

				// Every read reruns the whole KL/r calculation. KL_rrEqn repeats it just to get
				// the text.
				CalculateKL_r(EAxis.eR, out result, out text);

				return result;
			}
		}
		public string KL_rrEqn
		{
			get
			{
			    double result = 0;
				string text = "";

				// Returns only the equation label, such as the default "(Sec. E2)" or the text
				// supplied by the built-up or angle routines.
				CalculateKL_r(EAxis.eR, out result, out text);

				return text;
			}
		}
		public double KL_rt
		{
			get
			{
				double result = 0;
				string text = "";

				// The same calculation as KL_rr, but on the t axis using Kt, Lt and Rtt.
				CalculateKL_r(EAxis.eT, out result, out text);

				return result;
			}
		}
		public string KL_rtEqn
		{
			get
			{
				double result = 0;
				string text = "";

				CalculateKL_r(EAxis.eT, out result, out text);

				return text;
			}
		}
		protected double GetCompressionSectionModulus()
		{
			// Passes the moment components, the sign, the angle principal-axis flag and the
			// continuous-restraint flag to the code's compression modulus routine.
			return mDesignCode.CompressionElasticSectionModulus(mSection, mDesignCriteria.CurrentForceMr, mDesignCriteria.CurrentForceMt, mDesignCriteria.PositiveMoment, this.SingleAnglePrincipalAxis, mDesignCriteria.ContinuousLateralTorsionalRestraint);
		}
		private double GetTensionSectionModulus()
		{
		    // Continuous restraint uses SrrPos/SrrNeg, otherwise SrrPPos/SrrPNeg. In both cases
		    // the Neg value is taken for positive moment and the Pos value for negative moment.
		    if (mDesignCriteria.ContinuousLateralTorsionalRestraint)
		    {
		        return mDesignCriteria.PositiveMoment == false ? mSection.SrrPos : mSection.SrrNeg;
		    }
			return mDesignCriteria.PositiveMoment == false ? mSection.SrrPPos: mSection.SrrPNeg;
		}
		protected double GetLb()
		{
			// The unbraced length follows the moment sign: LbBot for negative moment, LbTop for
			// positive.
			if (mDesignCriteria.PositiveMoment == false)
				return mDesignCriteria.LbBot;
			else
				return mDesignCriteria.LbTop;
		}
		public double LLB_Mn_L
		{
			get
			{
				// Angles only, with lambda taken from the web segment. A compact classification
				// returns 0. For example, lambda = 15 and Fy/E = 0.0017 give a non-compact factor
				// of 2.43 − 1.064 = 1.366 on Fy·S.
				if (mSection.Shape == ESteelSectionShape.eShapeAngle)
				{
					ISteelLSection iSection = (ISteelLSection)(mSection);
					ESlendernessClassification Classification = mSectionClassification.GetFlexureClassification();
					ESectionSegment Segment = ESectionSegment.eWeb;
					double lambda = iSection.GetSegmentSlenderness(Segment);
					// Eq. F10-1
					if (Classification == ESlendernessClassification.eClassNonCompact)
						return mMaterial.Fy * GetCompressionSectionModulus() * (2.43 - 1.72 * lambda * Math.Sqrt(mMaterial.Fy / mMaterial.E));
					// Eq. F10-2
					if (Classification == ESlendernessClassification.eClassSlender)
						return 0.71 * mMaterial.E / MathEx.Sqr(lambda) * GetCompressionSectionModulus();
				}
				return 0;
			}
		}
		public double LLB_Mn_Lt
		{
			get
			{
				if (mSection.Shape == ESteelSectionShape.eShapeAngle)
				{
					// Applies only to bending about the t axis alone, that is, not principal-axis
					// and with Mr zero.
					if (!this.SingleAnglePrincipalAxis&& mDesignCriteria.CurrentForceMr.IsZero())
					{
						ISteelLSection iSection = (ISteelLSection)(mSection);
						ESlendernessClassification Classification = mSectionClassification.GetFlexureClassification();
						ESectionSegment Segment = ESectionSegment.eWeb;
						double lambda = iSection.GetSegmentSlenderness(Segment);
						// Any Mt above −MathEx.ZERO, zero included, takes SttPos. The modulus is
						// cut to 80% unless restraint is continuous.
						double modulus = mDesignCriteria.CurrentForceMt > -MathEx.ZERO ? mSection.SttPos : mSection.SttNeg;
						if (!this.mDesignCriteria.ContinuousLateralTorsionalRestraint)
							modulus = 0.8 * modulus;
						// Eq. F10-1
						if (Classification == ESlendernessClassification.eClassNonCompact)
							return mMaterial.Fy * (modulus) * (2.43 - 1.72 * lambda * Math.Sqrt(mMaterial.Fy / mMaterial.E));
						// Eq. F10-2
						if (Classification == ESlendernessClassification.eClassSlender)
							return 0.71 * mMaterial.E / MathEx.Sqr(lambda) * (modulus);
					}
				}
				return 0;
			}
		}
		public double LTB_Mn_Lt
		{
			get
			{
				// Continuous restraint and non-angle shapes both give 0.
				if (mDesignCriteria.ContinuousLateralTorsionalRestraint)
				    return 0;
				if (mSection.Shape == ESteelSectionShape.eShapeAngle)
				{
					double MpAngleMajor = mDesignCode.YieldMoment(SingleAnglePrincipalAxis, false, mMaterial.Fy, mSection);
					
					// The yield moment from YieldMoment(…, false, …) is scaled by 0.8 unless
					// SingleAnglePrincipalAxis holds.
					MpAngleMajor = SingleAnglePrincipalAxis ? MpAngleMajor : .8 * MpAngleMajor;
					// Eq. F10-4
					if (Me_L <= MpAngleMajor)
						return (.92 - .17 * Me_L / MpAngleMajor) * Me_L;
					// Eq. F10-5
					else return Math.Min((1.92 - 1.17 * Math.Sqrt(MpAngleMajor / Me_L)) * MpAngleMajor, 1.5 * MpAngleMajor);
				}
				return 0;
			}
		}
		public double Me_L
		{
			get
			{
				// Uses the axial-adjusted Cbr from GetCurrentCbr together with the criteria's Cbt.
				return GetMe_L(GetCurrentCbr(), mDesignCriteria.Cbt);
			}
		}
		private double GetMe_L(double Cbr, double Cbt)
		{
			// Only angles without continuous restraint get a nonzero value.
			if (mSection.Shape == ESteelSectionShape.eShapeAngle)
			{
				if (mDesignCriteria.ContinuousLateralTorsionalRestraint)
				    return 0;
				ISteelLSection LSection = (ISteelLSection)(mSection);
				// Uses the larger of the two unbraced lengths regardless of moment sign.
				double L = Math.Max(mDesignCriteria.LbBot, mDesignCriteria.LbTop);
				// Equal legs without principal-axis bending use the angle formula, and Cb is not
				// applied in this branch.
				if (!SingleAnglePrincipalAxis && (LSection.d - LSection.b).IsZero())
				{
					// Math.Sign gives −1, 0 or 1, so thetta is ±AngleP, or 0 when the chosen
					// moment is exactly zero. Math.Sin and Math.Cos read it in radians.
					double thetta = mSection.AngleP * Math.Sign(!mDesignCriteria.CurrentForceMr.IsZero() ? mDesignCriteria.CurrentForceMr : mDesignCriteria.CurrentForceMt); // It has the sign of the angle, not +
					return 2.33 * mMaterial.E * Math.Pow(LSection.b, 4) * LSection.t / ((1 + 3 * MathEx.Sqr(Math.Cos(thetta))) * MathEx.Sqr(L)) *
						   (Math.Sqrt(MathEx.Sqr(Math.Sin(thetta)) + .156 * (1 + 3 * MathEx.Sqr(Math.Cos(thetta))) * MathEx.Sqr(L * LSection.t) / Math.Pow(LSection.b, 4)) + Math.Sin(thetta));
				}
				else
				{
					// The other two branches scale by the Cb the design code combines from Cbr and
					// Cbt.
					double Cb = mDesignCode.CbInPrincipalAxis(Cbr, Cbt);
					if (SingleAnglePrincipalAxis && (LSection.d - LSection.b).IsZero())
						return .46 * mMaterial.E * MathEx.Sqr(LSection.d * LSection.t) * Cb / L;
					else
					{
						// beta is twice JrrP with its sign kept, so it can lower the square-root
						// term as well as raise it.
						double beta = 2 * mSection.JrrP;
					    
						return 4.9 * mMaterial.E * LSection.IttP * Cb / MathEx.Sqr(L) * (Math.Sqrt(MathEx.Sqr(beta) + .052 * MathEx.Sqr(L * LSection.t / LSection.RttP)) + beta);
					}
				}
			}
			return 0;
		}
		public double Mpr
		{
			get
			{
				double MpNoYielding = 0;
				double MpAngleMajor = 0;
				// Angles use 1.5 times the major yield moment, or 1.5·0.8 of it without
				// principal-axis bending.
				if (mSection.Shape == ESteelSectionShape.eShapeAngle)
				{
					ISteelLSection LSection = (ISteelLSection)(mSection);
					MpAngleMajor = mDesignCode.YieldMoment(SingleAnglePrincipalAxis, true, mMaterial.Fy, mSection);
					MpNoYielding = (SingleAnglePrincipalAxis) ? 1.5 * MpAngleMajor : 1.5 * .8 * MpAngleMajor;
				}
				else
				{
					// Other shapes start from Fy·Zrr. Tees and double angles are then capped at
					// 1.6·My for positive moment and at My for negative moment. For example,
					// Fy·Zrr = 120 and My = 70 give 112 and 70.
					MpNoYielding = mMaterial.Fy * mSection.Zrr;
					MpAngleMajor = mDesignCode.YieldMoment(false, true, mMaterial.Fy, mSection);
					if (mSection.Shape == ESteelSectionShape.eShapeTee || mSection.Shape == ESteelSectionShape.e2Angles)
						MpNoYielding = mDesignCriteria.PositiveMoment ? Math.Min(MpNoYielding, 1.6 * MpAngleMajor) : Math.Min(MpNoYielding, MpAngleMajor);
					// Bars get the 1.6·My cap regardless of sign.
					if (mSection.Shape == ESteelSectionShape.eShapeBarSection)
						MpNoYielding = Math.Min(MpNoYielding, 1.6 * MpAngleMajor);
				}
				return MpNoYielding;
			}
		}
		public double Mpt
		{
			get
			{
				double MpNoYielding = 0;
				double MpAngleMinor = 0;
				// Mirrors Mpr about the minor axis, passing false as the second YieldMoment
				// argument.
				if (mSection.Shape == ESteelSectionShape.eShapeAngle)
				{
				    MpAngleMinor = mDesignCode.YieldMoment(SingleAnglePrincipalAxis, false, mMaterial.Fy, mSection);
					MpNoYielding = (SingleAnglePrincipalAxis) ? 1.5 * MpAngleMinor : 1.5 * .8 * MpAngleMinor;
				}
				else
				{
					MpNoYielding = mMaterial.Fy * mSection.Ztt;
					// Only I/C sections and bars get the 1.6·My cap. Other shapes keep Fy·Ztt.
					if (mDesignCode.IsICSection(mSection) || mSection.Shape == ESteelSectionShape.eShapeBarSection)
					{
						MpAngleMinor = mDesignCode.YieldMoment(false, false, mMaterial.Fy, mSection);
						MpNoYielding = Math.Min(MpNoYielding, 1.6 * MpAngleMinor);
					}
				}
				return MpNoYielding;
			}
		}
		#region Inelastic LTB methods
		public double Lp_IC
		{
			get
			{
				// Tested with IsICZSection, while Lr_IC uses IsICSection.
				if (mDesignCode.IsICZSection(mSection))
				{
					if (GetWebClassification() == ESlendernessClassification.eClassCompact && IsDoubleSymetricISectionOrChannel())
						return 1.76 * mSection.RttP * Math.Sqrt(mMaterial.E / mMaterial.Fy);
					else
						return 1.1 * LTB_rt_IC * Math.Sqrt(mMaterial.E / mMaterial.Fy);
				}
				return 0;
			}
		}
		public double Lr_IC
		{
			get
			{
				if (mDesignCode.IsICSection(mSection))
				{
					double c1 = 1.95;
					double E = mMaterial.E;
					double h = mSection.GetDistanceBetweenFlangeCentroids();
				    double rt;
					// Compact webs of rolled (not built-up) sections use rts. Everything else uses
					// the compression-flange rt.
					if (GetWebClassification() == ESlendernessClassification.eClassCompact && !(mSection is ISteelBuiltUpISection))
					    rt = LTB_rts_IC;
				    else
					    rt = LTB_rt_IC;
					double J = mSection.J;
					double c = LTB_C_IC;
					double Fl = LTB_FL_IC;
					double Sx = GetCompressionSectionModulus();
					double Fy = mMaterial.Fy;

					// Slender webs use π·rt·sqrt(E/(0.7·Fy)). The other path uses c1 = 1.95 with
					// J, c, the compression modulus Sx and h, so a zero J or h makes that branch
					// divide by zero.
					if (GetWebClassification() == ESlendernessClassification.eClassSlender)
						return Math.PI * rt * Math.Sqrt(E / (.7 * Fy));
					else
						return c1 * rt * E / Fl * Math.Sqrt(J * c / Sx / h) * Math.Sqrt(1 + Math.Sqrt(1 + 6.76 * MathEx.Sqr(Fl / E * Sx * h / J / c)));
				}
				return 0;
			}
		}
		public double LTB_C_IC
		{
			get
			{
			    // c differs from 1 only for HP, channel and I-with-top-channel-cap shapes, where it is
			    // h/2·sqrt(Iy/Cw).
			    if (mSection.Shape == ESteelSectionShape.eShapeHP || mSection.Shape == ESteelSectionShape.eShapeChannel || mSection.Shape == ESteelSectionShape.eShapeBuiltUpSectionIWithTopChannelCap)
			    {
			        double h = mSection.GetDistanceBetweenFlangeCentroids();
			        return h / 2 * Math.Sqrt(mSection.IttP / mSection.Cw);
			    }
			    return 1;
			}
		}
	    public double LTB_rts_IC
		{
			get
			{
				if (mDesignCode.IsICSection(mSection))
				{
					// The larger of SrrPPos and SrrPNeg is used, so the stiffer side governs and
					// gives the smaller rts.
					return Math.Sqrt(Math.Sqrt(mSection.IttP * mSection.Cw) / Math.Max(mSection.SrrPPos, mSection.SrrPNeg));
				}
				return 0;
			}
		}
		public double LTB_FL_IC
		{
			get
			{
				if (mDesignCode.IsICSection(mSection))
				{

					// The argument order of the two SrrP moduli swaps with the moment sign, and Fy
					// is passed as the third argument.
					if (mDesignCriteria.PositiveMoment == false)
						return mDesignCode.CalculatedStressFL(mSection.SrrPPos , mSection.SrrPNeg, mMaterial.Fy);
					else
						return mDesignCode.CalculatedStressFL(mSection.SrrPNeg, mSection.SrrPPos, mMaterial.Fy);
				}
				return 0;
			}
		} 
		public double LTB_rt_IC
		{
			get
			{
				if (mDesignCode.IsICZSection(mSection))
				{
					// I, C and Z shapes and I-with-channel-cap sections each get their own
					// design-code routine. Every other shape returns 0, which makes Lp_IC 0 on its
					// non-compact branch.
					return mDesignCode.RadiusOfGyrationOfCompressionFlange(mSection, mDesignCriteria.PositiveMoment);
				}
				else if (mSection.Shape == ESteelSectionShape.eShapeIWithChannelCap)
				{
					return mDesignCode.RadiusOfGyrationOfCompressionFlangeForIWithChannelCapSection(mSection as ISteelIWithChannelCapSection, mDesignCriteria.PositiveMoment);
				}
			    return 0;
			}
		}
		public double LTB_aw_IC
		{
			get
			{
				double hc;
				double tw;
				double Afc = 0;
				double Aft = 0;
				if (mDesignCode.IsICSection(mSection))
				{
					// Passes hc, tw and the two values GetCompressionFlange returns for the
					// current sign to RatioAw.
					hc = mSection.GetTwiceDistanceCentroidToInsideFaceCompressionFlange(mDesignCriteria.PositiveMoment);
					tw = mSection.GetOverallWebThickness();
					mSection.GetCompressionFlange(mDesignCriteria.PositiveMoment, out Afc, out Aft);
					return mDesignCode.RatioAw(hc, tw, Afc, Aft);
				}
				return 0;
			}
		}
		public double LTB_Myc_IC 
		{
			get
			{
				// Positive moment uses SrrPPos and negative uses SrrPNeg, each multiplied by Fy.
				return (mDesignCriteria.PositiveMoment ? mSection.SrrPPos : mSection.SrrPNeg) * mMaterial.Fy;
			}
		}
		public double LTB_Rpc_IC
		{
			get
			{
				if (mDesignCode.IsICSection(mSection))
				{
					// Only non-slender LTB webs call the Rpc routine. It gets Mpr, Myc, the web
					// slenderness and its limits, and the compression-flange and whole-section
					// minor inertias. Slender webs and non-I/C shapes get 1.
					if (this.GetLTB_WebClassification() != ESlendernessClassification.eClassSlender)
						return mDesignCode.WebPlastificationFactorRpc(Mpr, LTB_Myc_IC, LTB_Lambdaw, LTB_Lambdapw, LTB_Lambdarw, this.GetMomentOfInertiaOfCompressionFlangeAboutMinorAxis(), mSection.IttP);
					else
						return 1;
				}
				return 1;
			}
		}
		public double LTB_Rpg_IC
		{
			get
			{
				double B = 0;
				double t = 0;
				if (mDesignCode.IsICSection(mSection))
				{
					// Only slender LTB webs are reduced. aw is capped at 10, and the result is
					// capped at 1. For example, aw = 2, hc/tw = 200 and E/Fy = 579.7 give 1 −
					// (2/1800)·(200 − 137.2) = 0.930.
					if (GetLTB_WebClassification() == ESlendernessClassification.eClassSlender)
					{
						double aw = Math.Min(this.LTB_aw_IC, 10);
						mSection.GetCompressionFlange(mDesignCriteria.PositiveMoment, out B, out t);

						double hc = mSection.GetTwiceDistanceCentroidToInsideFaceCompressionFlange(mDesignCriteria.PositiveMoment);
						double h = mSection.GetClearDistanceBetweenFlanges();
						double tw = mSection.GetOverallWebThickness();
						double hw = mSection.GetFullNominalDepth();
						return Math.Min(1 - aw / (1200 + 300 * aw) * (hc / tw - 5.7 * Math.Sqrt(mMaterial.E / mMaterial.Fy)), 1);
					}
					else
						return 1;
				}
				return 1;
			}
		}
		public double LTB_Fcr
		{
			get
			{
				return GetLTB_Fcr(GetCurrentCbr());
			}
		}
		private double GetLTB_Fcr(double Cbr)
		{
			// Rectangular bars give 1.9·E·Cbr/(Lb·d/t²). Other bar shapes give 0.
			if (mSection.Shape == ESteelSectionShape.eShapeBarSection)
			{
				ISteelBarSection iSection = (ISteelBarSection)(mSection);
				if (iSection.BarShape == EBarShape.EBarShapeRectangle)
				{
					double lambda = GetLb() * iSection.d / MathEx.Sqr(iSection.t);
					return 1.9 * mMaterial.E * Cbr / lambda;
				}
				else
					return 0;
			}
			else if (mDesignCode.IsICZSection(mSection) || mSection.Shape == ESteelSectionShape.eShapeIWithChannelCap)
			{
				// For I-type shapes, Lb at or below Lp_IC returns 0.
				if (GetLb() > Lp_IC)
				{
					// Double channels get half the critical stress.
					double c1 = mSection.Shape == ESteelSectionShape.eShapeDoubleChannel ? .5 : 1;
					double rt = (GetWebClassification() == ESlendernessClassification.eClassCompact && !(mSection is ISteelBuiltUpISection) && IsDoubleSymetricISectionOrChannel()) ? LTB_rts_IC : LTB_rt_IC;
					if (GetWebClassification() == ESlendernessClassification.eClassSlender)
					{
						// Slender webs between Lp and Lr fall linearly from Fy to 0.7·Fy, times
						// Cbr and capped at Fy. Halfway gives 0.85·Fy·Cbr. Lb exactly equal to Lr
						// falls to the elastic formula.
						if (GetLb() > Lp_IC && GetLb() < Lr_IC)
							return c1 * Math.Min(Cbr * (mMaterial.Fy - .3 * mMaterial.Fy * (GetLb() - Lp_IC) / (Lr_IC - Lp_IC)), mMaterial.Fy);
						else
							return c1 * Cbr * MathEx.Sqr(Math.PI) * mMaterial.E / MathEx.Sqr(GetLb() / rt);
					}
					else
					{
						double h = mSection.GetDistanceBetweenFlangeCentroids();
						// The torsional term counts J only when Iyc/Iy exceeds 0.23 or the web is
						// compact on a rolled section. Otherwise J is 0 and the square root
						// becomes 1.
						double J = (GetMomentOfInertiaOfCompressionFlangeAboutMinorAxis()/mSection.IttP>.23
						    || (GetWebClassification() == ESlendernessClassification.eClassCompact && !(mSection is ISteelBuiltUpISection))) ? mSection.J : 0;
						return c1 * Cbr * MathEx.Sqr(Math.PI) * mMaterial.E / MathEx.Sqr(GetLb() / rt) * Math.Sqrt(1 + .078 * J * this.LTB_C_IC / GetCompressionSectionModulus()/h * MathEx.Sqr(GetLb() / rt));
					}
				}
				return 0;
			}
			return 0;
		}
		public double LTB_Lambdaw
		{
			get
			{
				// LTB_Lambdaw, LTB_Lambdapw and LTB_Lambdarw each rerun the LTB web check and
				// return one output: the slenderness, the compact limit or the non-compact limit.
				// All three are 0 for shapes that check skips.
				double lambda;
				double limit1;
				double limit2;
				ESlendernessClassification Classificartion;
				CalculateWebClassificatiobForLateralTorsionalBuckling(out Classificartion, out lambda, out limit1, out limit2);
				return lambda;
			}
		}
		public double LTB_Lambdapw
		{
			get
			{
				double lambda;
				double limit1;
				double limit2;
				ESlendernessClassification Classificartion;
				CalculateWebClassificatiobForLateralTorsionalBuckling(out Classificartion, out lambda, out limit1, out limit2);
				return limit1;
			}
		}
		public double LTB_Lambdarw
		{
			get
			{
				double lambda;
				double limit1;
				double limit2;
				ESlendernessClassification Classificartion;
				CalculateWebClassificatiobForLateralTorsionalBuckling(out Classificartion, out lambda, out limit1, out limit2);
				return limit2;
			}
		}
		public double LTB_FactorForTeesAnd2L
		{
			get
			{
				// d is the tee depth, or for double angles the leg placed back to back. Other
				// shapes leave d = 0, so the factor is 0.
				double d = 0;
				if (mSection.Shape == ESteelSectionShape.eShapeTee)
				{
					ISteelTSection iSection = (ISteelTSection)(mSection);
					d = iSection.d;
				}
				if (mSection.Shape == ESteelSectionShape.e2Angles)
				{
					ISteel2AnglesSection iSection = (ISteel2AnglesSection)(mSection);
					d = iSection.LegsBackToBack == ELegsBackToBack.eLongLegsBackToBack ? iSection.d : iSection.b;
				}
				// The factor is 2.3·d/LbBot·sqrt(Itt/J), negated for negative moment, and it
				// always divides by LbBot. For example, d = 200, LbBot = 3000 and Itt/J = 100 give
				// ±1.533.
				return  mDesignCriteria.PositiveMoment == false ? (-1 / mDesignCriteria.LbBot * 2.3 * d * Math.Sqrt(mSection.Itt / mSection.J)) : (1 / mDesignCriteria.LbBot * 2.3 * d * Math.Sqrt(mSection.Itt / mSection.J));
			}
		}
		#endregion
	    #region GetLTB_Mn
		// Eq. F5-2
		// Eq. F4-2
		// Eq. F4-3
		protected virtual double LTB_Mn_IAndChannel(double Cbr)
		{
			// A web slenderness beyond its non-compact limit sends slender webs straight to
			// Rpg·Fcr·Sxc.
			if (this.LTB_Lambdaw > this.LTB_Lambdarw)
				return LTB_Rpg_IC * GetLTB_Fcr(Cbr) * GetCompressionSectionModulus();
			// lrp = Rpc·Myc is the plateau. In the inelastic range, with lrp = 500 and FL·Sxc =
			// 300, an Lb a quarter of the way from Lp to Lr gives Cbr·(500 − 200·0.25) = 450·Cbr,
			// capped at 500.
			double lrp = LTB_Rpc_IC * LTB_Myc_IC;
			if (GetLb() >= Lp_IC && GetLb() < Lr_IC)
				// Eq. F4-2
				return Math.Min(Cbr * (lrp - (lrp - LTB_FL_IC * GetCompressionSectionModulus()) * (GetLb() - Lp_IC) / (Lr_IC - Lp_IC)), lrp);
			else if (GetLb() >= Lr_IC)
			{
				// Eq. F4-3
				return Math.Min(GetLTB_Fcr(Cbr) * GetCompressionSectionModulus(), lrp);
			}
			// Eq. F4-1
			return 0;
		}
		// Eq. F5-5
		// Eq. F6-4
		// Eq. F7-3
		// Eq. F8-3
		// Eq. F12-3
		// Eq. F13-1
		private double UnSymmetric_LTB_Mn(double Cbr)
		{
			// Multiplies the critical stress by the compression modulus. This gives 0 whenever
			// GetLTB_Fcr does.
			return GetLTB_Fcr(Cbr) * GetCompressionSectionModulus();
		}
		// Eq. (4.5-4)
		private double MonoSymmetryFactor()
		{
			// The absolute value of twice JrrP.
			return Math.Abs(2 * mSection.JrrP);
		}

		// Eq. F2-10
		// Eq. F2-7
		// Eq. F2-8
		private double GalambosDoublySymmetric_LTB_Mn(double Cbr)
		{
			// Kz comes from Kt, and KTorsion scales only the warping term.
			double Kz = mDesignCriteria.Kt;
			double SquareRoot = Math.Sqrt(1 + MathEx.Sqr(Math.PI) * mMaterial.E * mSection.Cw / (mMaterial.G * mSection.J * MathEx.Sqr(mDesignCriteria.KTorsion * GetLb()))); 
			return Cbr * Math.PI / (Kz * GetLb()) * Math.Sqrt(mMaterial.E * mSection.Itt * mMaterial.G * mSection.J) * SquareRoot;
		}
		// Eq. F2-12
		// Eq. F2-13
		// Eq. F2-14
		private double GalambosMonoSymmetric_LTB_Mn(double Cbr)
		{
			double Kz = mDesignCriteria.Kt;
			double Cw = mSection.Cw;
			double U = MonoSymmetryFactor();
			double E = mMaterial.E;
			double G = mMaterial.G;
			double SquareRoot = Math.Sqrt(1 + 4 / MathEx.Sqr(U)*
				(Cw * MathEx.Sqr(Kz) / (mSection.Itt * MathEx.Sqr(mDesignCriteria.KTorsion)) + G * mSection.J * MathEx.Sqr(mDesignCriteria.KTorsion * GetLb()) / (MathEx.Sqr(Math.PI) * E * mSection.Itt)));
			// aux follows the moment sign. Since SquareRoot is at least 1, negative moment gives 1
			// − SquareRoot ≤ 0, and Math.Abs turns it into SquareRoot − 1.
			double aux = mDesignCriteria.PositiveMoment == false ? -1 : 1;
			return  Cbr * MathEx.Sqr(Math.PI) * E * mSection.Itt * U / (2 * MathEx.Sqr(Kz * GetLb())) * Math.Abs(1 + aux * SquareRoot);
		}
		// F2-15
		// F2-16
		// F2-17
		private double GalambosAsymmetrical_LTB_Mn(double Cbr)
		{
			// The same form as the mono-symmetric case but without Kz or KTorsion.
			double Kz = mDesignCriteria.Kt;
			double Cw = mSection.Cw;
			double aux = mDesignCriteria.PositiveMoment == false ? -1 : 1;
			double SquareRoot = Math.Sqrt(1 + 4 / MathEx.Sqr(MonoSymmetryFactor())*
				(Cw / mSection.Itt + mMaterial.G * mSection.J * MathEx.Sqr(GetLb()) / (MathEx.Sqr(Math.PI) * mMaterial.E * mSection.Itt)));
			return Cbr * MathEx.Sqr(Math.PI) * mMaterial.E * mSection.Itt * MonoSymmetryFactor() / (2 * MathEx.Sqr(GetLb())) * Math.Abs(1 + aux * SquareRoot);
		}


		public double GetLTB_Mn(double Cbr, double Cbt)
		{
			// Continuous restraint gives 0 for every shape before any dispatch.
			if (mDesignCriteria.ContinuousLateralTorsionalRestraint)
			    return 0;
		    switch (mSection.Shape)
			{
				// F2
				case ESteelSectionShape.eShapeCustomSteelSection :
					// Custom sections flagged ConsiderAsBox give 0. The rest try the symmetry
					// tests in order: doubly, singly, then unsymmetric.
					if (mSection.ConsiderAsBox)
						return 0;
					else
					{
						if (mDesignCode.IsCustomSectionDoubleSymmetric(mSection))
							return GalambosDoublySymmetric_LTB_Mn(Cbr);
						else if (mDesignCode.IsSingleSymmetric(mSection))
							return GalambosMonoSymmetric_LTB_Mn(Cbr);
						else if (mDesignCode.IsUnSymmetric(mSection))
							return GalambosAsymmetrical_LTB_Mn(Cbr);
						else
							return 0;
					}
				// F4
				case ESteelSectionShape.eShapeWideFlange :
				case ESteelSectionShape.eShapeIWithChannelCap :
				case ESteelSectionShape.eShapeChannel :
					return LTB_Mn_IAndChannel(Cbr);
				// F5
				case ESteelSectionShape.eShapeDoubleChannel:
					return UnSymmetric_LTB_Mn(Cbr);
				// F7
				// F8
				case ESteelSectionShape.eShapeCruciformed :
					return LTB_Mn_IAndChannel(Cbr);
				// F11
				case ESteelSectionShape.eShapeBarSection:
					ISteelBarSection barSection =(ISteelBarSection)(mSection);
					// Only non-square rectangular bars are checked, with limits 0.08·E/Fy and
					// 1.9·E/Fy on λ = Lb·d/t². Lambda at or below the lower limit, and square or
					// other bars, give 0.
					if (barSection.BarShape == EBarShape.EBarShapeRectangle && !(barSection.d-barSection.t).IsZero())
					{
						double limit1 = .08 * mMaterial.E / mMaterial.Fy;
						double limit2 = 1.9 * mMaterial.E / mMaterial.Fy;
						double lambda = GetLb() * barSection.d / MathEx.Sqr(barSection.t);

						if (lambda > limit1 && limit2 >= lambda)
							return Math.Min(Cbr * (1.52 - .274 * lambda * mMaterial.Fy / mMaterial.E) * mDesignCode.YieldMoment(false, true, mMaterial.Fy, mSection), Mpr);
						else if (lambda > limit2)
							return Math.Min(GetLTB_Fcr(Cbr)*GetCompressionSectionModulus(), Mpr);
						else 
						    return 0;
					}
					return 0;
				// F10
				case ESteelSectionShape.eShapeAngle :
					// Repeats the F10 angle rule, but YieldMoment gets true as its second argument
					// and Me comes from the Cbr and Cbt passed in.
					double MpAngleMajor = mDesignCode.YieldMoment(SingleAnglePrincipalAxis, true, mMaterial.Fy, mSection);
					MpAngleMajor = SingleAnglePrincipalAxis ? MpAngleMajor : .8 * MpAngleMajor;
					// Eq. F10-4
					if (GetMe_L(Cbr,Cbt) <= MpAngleMajor)
						return (.92 - .17 * GetMe_L(Cbr,Cbt) / MpAngleMajor) * GetMe_L(Cbr, Cbt);
					// Eq. F10-5
					else return Math.Min((1.92 - 1.17 * Math.Sqrt(MpAngleMajor / GetMe_L(Cbr,Cbt))) * MpAngleMajor, 1.5 * MpAngleMajor);
				// F12
				// F13
				case ESteelSectionShape.eShapeTee:
				case ESteelSectionShape.e2Angles:
					// With factor B = 1.533 the bracket is 1.533 + sqrt(3.35) = 3.363.
					return Math.PI  * Math.Sqrt(mMaterial.E * mSection.IttP * mMaterial.G * mSection.J) / GetLb()
						* (LTB_FactorForTeesAnd2L + Math.Sqrt(1 + MathEx.Sqr(LTB_FactorForTeesAnd2L)));
				// other
				default :
					return 0;
			}
		}
		public double LTB_Mn
		{
			get
			{
				// Reads the current Cbr and the criteria's Cbt and dispatches through GetLTB_Mn.
				return GetLTB_Mn(GetCurrentCbr(), mDesignCriteria.Cbt);
			}
		}
		#endregion
	    #region GetFLB_Mn
		// Table B4.1a Item 10
		// Table B4.1a Item 15
		// Table B4.1a Item 16
		// Table B4.1a Item 17
		public double FLB_Lambdaf
		{
			get
			{
				// FLB_Lambdaf, FLB_Lambdapf and FLB_Lambdarf each rerun the flange classification
				// and keep one output. All are 0 for shapes outside that method's list.
				double lambda;
				double limit1;
				double limit2;

				CalculateFlangeClassificationForFlangeLocaBuckling(out lambda, out limit1, out limit2);

				return lambda;
			}
		}
		public double FLB_Lambdapf
		{
			get
			{
				double lambda;
				double limit1;
				double limit2;

				CalculateFlangeClassificationForFlangeLocaBuckling(out lambda, out limit1, out limit2);

				return limit1;
			}
		}
		public double FLB_Lambdarf
		{
			get
			{
				double lambda;
				double limit1;
				double limit2;

				CalculateFlangeClassificationForFlangeLocaBuckling(out lambda, out limit1, out limit2);

				return limit2;
			}
		}
		// F3.2
		public double FLB_kc
		{
			get
			{
				return mDesignCode.Kc(mSection, ESectionSegment.eFlange);
			}
		}
		// F3 Eq. F3-1
		// F3 Eq. F3-2
		public double FLB_Fcr
		{
			get
			{
				// The elastic formulas use the section's own flange slenderness, while the range
				// tests use FLB_Lambdaf.
				double lambda = mSection.GetSegmentSlenderness(ESectionSegment.eFlange);
				if (mDesignCode.IsICSection(mSection))
				{
					// I/C flanges between the limits fall linearly from Fy to 0.7·Fy, so halfway
					// gives 0.85·Fy. Compact flanges give 0.
					if (FLB_Lambdaf > FLB_Lambdapf && FLB_Lambdaf <= FLB_Lambdarf)
					{
						return mMaterial.Fy - .3 * mMaterial.Fy * (FLB_Lambdaf - FLB_Lambdapf) / (FLB_Lambdarf - FLB_Lambdapf);
					}
					else if (FLB_Lambdaf > FLB_Lambdarf)
					{
						double kc = FLB_kc;
						return .9 * mMaterial.E * kc / MathEx.Sqr(lambda);
					}
					else return 0;
				}
				else if (mSection.Shape == ESteelSectionShape.eShapeTee || mSection.Shape == ESteelSectionShape.e2Angles)
				{
					// The tee bounds include the compact limit and exclude the non-compact limit,
					// unlike the I/C bounds.
					if (FLB_Lambdaf >= FLB_Lambdapf && FLB_Lambdaf < FLB_Lambdarf)
						return mMaterial.Fy * (1.19 - .5 * lambda * Math.Sqrt(mMaterial.Fy / mMaterial.E));
					else if (FLB_Lambdaf >= FLB_Lambdarf)
						return .69 * mMaterial.E / MathEx.Sqr(lambda);
				}
				return 0;
			}

		}
		// F3.2
		public double FLB_Mnr
		{
			get
			{
				double lambda = mSection.GetSegmentSlenderness(ESectionSegment.eFlange);
				// For I/C shapes not treated as boxes, a slender web uses Rpg·Fcr·Sxc. Otherwise
				// flange slenderness interpolates from lrp down to FL·Sxc. A compact flange falls
				// through the later blocks and ends at 0.
				if (mDesignCode.IsICSection(mSection) && !mSection.ConsiderAsBox)
				{
					if (GetWebClassification() == ESlendernessClassification.eClassSlender)
						return LTB_Rpg_IC * FLB_Fcr * GetCompressionSectionModulus();
					else
					{
						if (FLB_Lambdaf > FLB_Lambdapf && FLB_Lambdaf <= FLB_Lambdarf)
						{
							double lrp = LTB_Rpc_IC * LTB_Myc_IC;
							return lrp - (lrp - LTB_FL_IC * GetCompressionSectionModulus()) * (FLB_Lambdaf - FLB_Lambdapf) / (FLB_Lambdarf - FLB_Lambdapf);
						}
						else if (FLB_Lambdaf > FLB_Lambdarf)
							return FLB_Fcr * GetCompressionSectionModulus();
					}
				}
				if (
					mSection.Shape == ESteelSectionShape.eShapeBox ||
					mSection.Shape == ESteelSectionShape.eShapeSquareHollowStructural ||
					mSection.ConsiderAsBox)
				{
					// For boxes, λ = 30 and Fy/E = 0.001725 give 3.57·30·0.04153 − 4 = 0.448, so
					// Mn = Mpr − 0.448·(Mpr − Fy·Sxc). Slender flanges use Fy times the effective
					// modulus.
					if (FLB_Lambdaf > FLB_Lambdapf && FLB_Lambdaf <= FLB_Lambdarf)
						return Math.Min(Mpr - (Mpr - mMaterial.Fy * GetCompressionSectionModulus()) * (3.57 * lambda * Math.Sqrt(mMaterial.Fy / mMaterial.E) - 4), Mpr);
					else if (FLB_Lambdaf > FLB_Lambdarf)
						return mMaterial.Fy * mDesignCode.EffectiveSectionModulus(mSection, mMaterial, true);
				}
				else if (mSection.Shape == ESteelSectionShape.eShapeTee || mSection.Shape == ESteelSectionShape.e2Angles)
				{
					double MpAngleMajorYieldingNeglacted = mDesignCode.YieldMoment(false, true, mMaterial.Fy, mSection);
					// Tees and double angles hand everything to the code's tee routine, including
					// the yield moment from YieldMoment(false, true, …).
					return mDesignCode.NominalFlangeLocalBucklingOfTees(this.FLB_Fcr, mSection.SrrPos, Mpr,
						MpAngleMajorYieldingNeglacted, mMaterial.Fy, mMaterial.E, 
						FLB_Lambdaf, FLB_Lambdapf, FLB_Lambdarf);
				}

				return 0;
			}
		}
		// F3.2
		public double FLB_Mnt
		{
			get
			{
				if ((mDesignCode.IsICSection(mSection) && !mSection.ConsiderAsBox) || mSection.Shape == ESteelSectionShape.eShapeTee || mSection.Shape == ESteelSectionShape.e2Angles)
				{
				    double Sx;
					// I/C sections use the smaller of SttPPos and SttPNeg, while tees and double
					// angles use SttPos.
					if (mDesignCode.IsICSection(mSection) && !mSection.ConsiderAsBox)
						Sx = Math.Min(mSection.SttPPos, mSection.SttPNeg);
					else
						Sx = mSection.SttPos;
					double lambda = mSection.GetSegmentSlenderness(ESectionSegment.eFlange);
					if (FLB_Lambdaf > FLB_Lambdapf && FLB_Lambdaf <= FLB_Lambdarf)
						return Mpt - (Mpt - .7 * mMaterial.Fy * Sx) * (FLB_Lambdaf - FLB_Lambdapf) / (FLB_Lambdarf - FLB_Lambdapf);
					else if (FLB_Lambdaf > FLB_Lambdarf)
						return .69 * mMaterial.E / MathEx.Sqr(lambda) * Sx;
				}
				// F3.2
				else if (mSection.Shape == ESteelSectionShape.eShapeBox ||
					mSection.Shape == ESteelSectionShape.eShapeSquareHollowStructural ||
					mSection.ConsiderAsBox)
				{
					// Box shapes compare web slenderness against the flange limits. Slender webs
					// use the effective modulus with false as its third argument.
					double lambda = mSection.GetSegmentSlenderness(ESectionSegment.eWeb);
					if (lambda > FLB_Lambdapf && lambda <= FLB_Lambdarf)
						return Math.Min(Mpt - (Mpt - mMaterial.Fy * mSection.SttPos) * (3.57 * lambda * Math.Sqrt(mMaterial.Fy / mMaterial.E) - 4), Mpt);
					else if (lambda > FLB_Lambdarf)
						return mMaterial.Fy * mDesignCode.EffectiveSectionModulus(mSection, mMaterial, false);
				}
				return 0;
			}
		}
		#endregion
	    #region  GetTFY_Mn (F4.2)
		// F4.2
		// Eq. F4-11
		public virtual double TFY_Rpt
		{
			get
			{
				// Cruciform sections only. Rpt = Mpr/My is kept while the web is compact and drops
				// linearly toward 1 between the web limits, capped at Rpt.
				if (mSection.Shape == ESteelSectionShape.eShapeCruciformed)
				{
					double My = mMaterial.Fy * GetTensionSectionModulus();
					double Rpt = Mpr / My;
					if (LTB_Lambdaw <= LTB_Lambdapw)
						return Rpt;
					else
						return Math.Min(Rpt - (Rpt - 1) * (LTB_Lambdaw - LTB_Lambdapw) / (LTB_Lambdarw - LTB_Lambdapw), Rpt);
				}
				return 0;
			}
		}
		// F4.2 Eq. F4-10
		public double TFY_Mn
		{
			get
			{
				if (mDesignCode.IsICSection(mSection))
				{
					double My = mMaterial.Fy * GetTensionSectionModulus();
					// Returns 0 when the compression modulus does not exceed the tension modulus.
					if (GetCompressionSectionModulus() <= GetTensionSectionModulus())
						return 0;
					// Slender webs return My. Otherwise Mn is TFY_Rpt·My, which is 0 for
					// non-cruciform shapes unless a subclass overrides TFY_Rpt.
					if (GetWebClassification() == ESlendernessClassification.eClassSlender)
						return My;
					else
						return TFY_Rpt * My;
				}
				return 0;
			}
		}

		#endregion
	    #region WLB_Mn (F5.2)
		public double WLB_Mn
		{
			get
			{
				if (mSection.Shape == ESteelSectionShape.eShapeBox ||
					mSection.Shape == ESteelSectionShape.eShapeSquareHollowStructural ||
					mSection.ConsiderAsBox)
				{
					// Box-type sections only, without continuous restraint and with a web that is
					// not compact. For example, λ = 100 and Fy/E = 0.001725 give 0.305·100·0.04153
					// − 0.738 = 0.529 as the fraction of (Mpr − Fy·Sxc) removed.
					if (!mDesignCriteria.ContinuousLateralTorsionalRestraint && (GetWebClassification() != ESlendernessClassification.eClassCompact))
					{
						double lambda = GetWebLambda();
						return Math.Min(Mpr - (Mpr - mMaterial.Fy * GetCompressionSectionModulus()) * (.305 * lambda * Math.Sqrt(mMaterial.Fy / mMaterial.E) - .738), Mpr);
					}
				}
				return 0;
			}
		}
		#endregion
	    public double LB_Mn
		{
			get
			{
				// F9.1
				double Mn = 0;
				if (mSection.Shape == ESteelSectionShape.eShapeTee)
				{
					ISteelTSection iSection = (ISteelTSection)(mSection);
					// Tees and double angles get a value only for negative moment. Double angles
					// use the back-to-back leg as d.
					if (!mDesignCriteria.PositiveMoment)
						Mn = Math.PI * mMaterial.E * iSection.J * Math.Sqrt(mMaterial.G / mMaterial.E) / (4.6 * iSection.d);
				}
				if (mSection.Shape == ESteelSectionShape.e2Angles)
				{
					ISteel2AnglesSection iSection = (ISteel2AnglesSection)(mSection);
					double d = iSection.LegsBackToBack == ELegsBackToBack.eLongLegsBackToBack ? iSection.d : iSection.b;
					if (!mDesignCriteria.PositiveMoment)
						Mn = Math.PI * mMaterial.E * iSection.J * Math.Sqrt(mMaterial.G / mMaterial.E) / (4.6 * d);
				}
				// F10.1
				if (mSection.Shape == ESteelSectionShape.eShapeCHS)
				{
					// For circular hollow sections, compact gives 0, non-compact gives (0.021·E/λ
					// + Fy)·SrrPos, and slender gives LB_Fcr·SrrPPos.
					switch (mSectionClassification.GetFlexureClassification())
					{
						case ESlendernessClassification.eClassCompact :
							Mn = 0;
							break;
					    case ESlendernessClassification.eClassNonCompact :
							Mn = (.021 * mMaterial.E / mSection.GetSegmentSlenderness(ESectionSegment.eWeb) + mMaterial.Fy) * mSection.SrrPos;
							break;
						case ESlendernessClassification.eClassSlender :
							Mn = LB_Fcr * mSection.SrrPPos;
							break;
						default :
							Mn = 0;
							break;
					}
				}
				return Mn;
			}
		}
		// F11.1. For shear 
		public double LB_Fcr
		{
			get
			{
				if (mSection.Shape == ESteelSectionShape.eShapeCHS)
				{
					ISteelCHSection iSection = (ISteelCHSection)(mSection);
					// 0.33·E/(D/t). For example, D/t = 50 gives 0.0066·E. Custom and other shapes
					// get 0.
					return .33 * mMaterial.E / (iSection.D / iSection.t);
				}
				if (mSection.Shape == ESteelSectionShape.eShapeCustomSteelSection)
				{
					return 0;
				}
				return 0;
			}
		}
		public double Shear_Fcr
		{
			get
			{
				// Passes the section, the criteria's TorsionLength and the material to the code's
				// CH shear routine.
				return mDesignCode.ShearFcrForCH(mSection, mDesignCriteria.TorsionLength, mMaterial);
			}
		}
		/// <summary>
		///  F12.5(a)
		/// </summary>
		public double Torsion_Fcr
		{
			get
			{
				// Circular hollow sections and box-type sections have their own routines. Every
				// other shape falls back to 0.6·Fy.
				if (mSection.Shape == ESteelSectionShape.eShapeCHS)
				    return mDesignCode.TorsionFcrForCH(mSection, mDesignCriteria.TorsionLength, mMaterial);

				if (mSection.Shape == ESteelSectionShape.eShapeSquareHollowStructural || mSection.Shape == ESteelSectionShape.eShapeBox || mSection.ConsiderAsBox)
				    return mDesignCode.TorsionFcrForBox(mSection, mMaterial);
			    return .6 * mMaterial.Fy;
			}
		}
		// Apendix 6.3
		public virtual double RequiredAxialBraceStrength
		{
			get
			{
				// Columns take 1% of Ps with nodal bracing and 0.4% otherwise.
				if (mDesignCriteria.MemberType == EMemberType.eColumn)
					return (mDesignCriteria.NodalBracing ? .01 : .004) * mDesignCriteria.CurrentForcePs;
				else if (mDesignCriteria.MemberType == EMemberType.eBeam)
				{
					// Beams take 2% or 0.8% of Mr/h, doubled for double curvature. For example, Mr
					// = 600 and h = 0.5 give 24, or 48 doubled. Mr keeps its sign, and other
					// member types give 0.
					double CurvatureMultiplier = mDesignCriteria.DoubleCurvature ? 2 : 1;
					return (mDesignCriteria.NodalBracing ? .02 : .008) * CurvatureMultiplier * (mDesignCriteria.CurrentForceMr / mSection.GetDistanceBetweenFlangeCentroids());
				}
				return 0;
			}
		}
		// Appendix 6.5
		public virtual double RequiredBraceStiffness
		{
			get
			{
				if (mDesignCriteria.MemberType == EMemberType.eColumn)
				{
					// Both cases divide by the unbraced length from GetLb and by the ApplyFactor
					// value for BracePhiOmega and 1. The multiplier is 8 or 2 for columns and 10
					// or 4 for beams, doubled for double curvature.
					return (mDesignCriteria.NodalBracing ? 8 : 2) * mDesignCriteria.CurrentForcePs / this.GetLb() / mDesignCode.ApplyFactor(mDesignCode.BracePhiOmega,1);
				}
				else if (mDesignCriteria.MemberType == EMemberType.eBeam)
				{
					double doubleCurvatureFactor = mDesignCriteria.DoubleCurvature ? 2 : 1;
					return (mDesignCriteria.NodalBracing ? 10 : 4) * mDesignCriteria.CurrentForceMr * doubleCurvatureFactor / mSection.GetDistanceBetweenFlangeCentroids() / this.GetLb() / mDesignCode.ApplyFactor(mDesignCode.BracePhiOmega,1);

				}
				return 0;
			}
		}
		public double AvailableAxialStrengthOfColumnPc
		{
			get
			{
				// Columns get Area times ApplyFactor(ShearPhiOmega, Fy). Other members get 0.
				if (mDesignCriteria.MemberType == EMemberType.eColumn)
					return mSection.Area * mDesignCode.ApplyFactor(mDesignCode.ShearPhiOmega,mMaterial.Fy);
				else
					return 0;
			}
		}
		public ESlendernessClassification SectionClassification
		{
			get
			{
				// Passes the classifier's overall flexure classification through unchanged.
				return mSectionClassification.GetFlexureClassification();
			}
		}
	}
}
