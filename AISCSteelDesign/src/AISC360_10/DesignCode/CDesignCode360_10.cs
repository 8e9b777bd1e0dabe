/*
 * Overrides AISC 360-05 rules with their AISC 360-10 forms. It covers when the single-axis
 * flexure-compression interaction applies and its two ratio terms, the lateral-torsional strength
 * used there, the flexural buckling critical stress and built-up member slenderness. It also
 * covers when single angles need torsional buckling, the web plastification factor, flange local
 * buckling of tees and stem local buckling of tees and double angles. The two private helpers
 * serve only the stem check: one gives the stem width-to-thickness ratio and the other turns it
 * into a critical stress.
 */
using System;
using System.Linq;
using AISCSteelDesign.AISC360_05.DesignCode;
using SteelCollection;
using MathExtensions;
using AISCSteelDesign.AISC360_05;

namespace AISCSteelDesign.AISC360_10.DesignCode
{
    internal class CDesignCode360_10 : CDesignCode360_05
    {
        public CDesignCode360_10(EDesignCode DesignFactors) : base(DesignFactors) { }

        /// <summary>
        /// True only for rolled shapes that are not slender in compression with lateral-torsional
        /// buckling applied; then the effective-length condition decides. Every other combination
        /// returns false.
        /// </summary>
        protected override bool SingleAxisFlexureAndAxialInteractionApply(ESteelSectionShape Shape, ESlendernessClassification Class,
                                                                          bool ApplyLTB, bool EffectiveLengthCondition)
        {
            if (IsRolledMember(Shape) && Class != ESlendernessClassification.eClassSlender)
            {
                if (ApplyLTB)
                {
                    return EffectiveLengthCondition;
                }
            }

            return false;
        }

        /// <summary>
        /// Axial term of the single-axis interaction. Example: Pr/Pcy = 0.4 gives 0.4 * (1.5 - 0.2)
        /// = 0.52.
        /// </summary>
        protected override double SingleAxisFlexureAndCompressionForDoublySymmetricMemberAxialRatio(double Pr, double Pcy)
        {
            return Pr / Pcy * (1.5 - 0.5 * (Pr / Pcy));
        }

        /// <summary>
        /// Moment over Cb times the LTB strength, squared. Example: Mrx = 100, Cbx = 1.25, McxLTB =
        /// 160 gives (100 / 200)^2 = 0.25.
        /// </summary>
        protected override double SingleAxisFlexureAndCompressionForDoublySymmetricMemberFlexureRatio(double Mrx, double McxLTB, double Cbx)
        {
            return MathEx.Sqr(Mrx / (Cbx * McxLTB));
        }

        /// <summary>
        /// Ignores the first argument and returns the strength computed with Cb = 1.
        /// </summary>
        public override double AvailableLateralTorsionalStrength(double McxLTB, double McxLTBWithCb1)
        {
            return McxLTBWithCb1;
        }

        /// <summary>
        /// Reduction factor Q scales Fy. With Q = 1 and Fy = 50: Fe = 100 gives ratio 0.5 and
        /// 0.658^0.5 * 50 ≈ 40.6; Fe = 20 gives 2.5, above 2.25, so 0.877 * 20 = 17.54.
        /// </summary>
        public override double CriticalStress(double ElasticFlexuralBuckling, double YieldStress, double ReductionFactor)
        {
            if (ReductionFactor * YieldStress / ElasticFlexuralBuckling <= 2.25)
            {
                return ReductionFactor * Math.Pow(0.658, ReductionFactor * YieldStress / ElasticFlexuralBuckling) * YieldStress;
            }
            else
            {
                return 0.877 * ElasticFlexuralBuckling;
            }
        }

        /// <summary>
        /// Zero A returns KL_r unchanged. Snug-tight bolted connectors use E6-1. Others use E6-2a
        /// when A/Ri is at most 40, else E6-2b with Ki 0.50 for double angles, 0.75 for
        /// back-to-back channels, 0.86 otherwise. Example: KL_r = 80, A/Ri = 50, Ki = 0.86 gives
        /// sqrt(6400 + 43^2) ≈ 90.8.
        /// </summary>
        public override double EquivalentEffectiveSlendernessRatioForBuiltUpSections(ISteelSection Section, double KL_r,
                                                                                     ISectionBuiltUpProperties BuiltUpProperties, out string Eqn)
        {
            double A = BuiltUpProperties.A;
            double Ri = BuiltUpProperties.Ri;

            Eqn = "(Sec. E2)";
            if (MathEx.IsZero(A))
            {
                return KL_r;
            }

            if (BuiltUpProperties.SnugTightBoltedConnectors)
            {
                Eqn = "(E6-1)";
                return Math.Sqrt(MathEx.Sqr(KL_r) + MathEx.Sqr(A / Ri));
            }

            if (A / Ri <= 40)
            {
                Eqn = "(E6-2a)";
                return KL_r;
            }

            double Ki = 0.86;
            if (Section.Shape == ESteelSectionShape.eDoubleAngleSection)
            {
                Ki = 0.50;
            }

            if (Section.Shape == ESteelSectionShape.eBackToBackChannelSection)
            {
                Ki = 0.75;
            }

            Eqn = "(E6-2b)";
            return Math.Sqrt(MathEx.Sqr(KL_r) + MathEx.Sqr(Ki * A / Ri));
        }

        public override bool GetTorsionalBucklingApplyInAngles(ISteelSection Section)
        {
            ISteelLSection AngleSection = Section as ISteelLSection;
            // Applies when the longer leg over thickness exceeds 20; legs 6 and 4 with t = 0.375
            // give 16, so it does not.
            return (Math.Max(AngleSection.d, AngleSection.b) / AngleSection.t) > 20;
        }


        private double StemsSlendernessForTeesAndDoubleAngles(ISteelSection Section)
        {
            double Slenderness = 0.0;

            switch (Section.Shape)
            {
                case ESteelSectionShape.eTeeSection:
                    ISteelTSection TeeSect = (ISteelTSection)Section;
                    Slenderness = TeeSect.d / TeeSect.tw;
                    break;

                case ESteelSectionShape.eDoubleAngleSection:
                    ISteel2AnglesSection DoubleAngle = (ISteel2AnglesSection)Section;
                    // The stem is the leg that is not placed back to back. Its slenderness uses
                    // the thickness of one angle, t.
                    double Y = (DoubleAngle.LegsBackToBack == ELegsBackToBack.eShortLegsBackToBack) ? DoubleAngle.d : DoubleAngle.b;
                    Slenderness = Y / DoubleAngle.t;
                    break;
            }

            return Slenderness;
        }

        private double CriticalStressForLocalBucklingOfTeeSteems(double Fy, double E, ISteelSection Section)
        {
            double Slenderness = StemsSlendernessForTeesAndDoubleAngles(Section);
            double Fcr;

            // With E = 29000 and Fy = 50, sqrt(E/Fy) ≈ 24.08, so the limits are about 20.2 and
            // 24.8: up to 20.2 gives Fy, up to 24.8 the linear transition, beyond that 0.69E over
            // slenderness squared.
            if (Slenderness <= 0.84 * Math.Sqrt(E / Fy))
            {
                Fcr = Fy;
            }
            else if (Slenderness <= 1.03 * Math.Sqrt(E / Fy))
            {
                Fcr = (2.55 - 1.84 * Slenderness * Math.Sqrt(Fy / E)) * Fy;
            }
            else
            {
                Fcr = 0.69 * E / MathEx.Sqr(Slenderness);
            }

            return Fcr;
        }

        public override double WebPlastificationFactorRpc(double Mp, double Myc, double Lambda, double Lambdapw, double Lambdarw, double Iyc, double Iy)
        {
            // Rpc from the web plastification equation only when Iyc/Iy exceeds 0.23, otherwise
            // 1.0.
            if (Iyc / Iy > 0.23)
            {
                return WebPlastificationFactorRpcEqn(Mp, Myc, Lambda, Lambdapw, Lambdarw);
            }
            else
            {
                return 1.0;
            }
        }

        public override double NominalFlangeLocalBucklingOfTees(double Fcr, double Sxc, double Mp, double My, double Fy, double E, double Lambda, double Lambdapf, double Lambdarf)
        {
            // Between the two limits the moment drops linearly from Mp toward 0.7*Fy*Sxc, capped
            // at 1.6*My; at or beyond Lambdarf the elastic form applies; below Lambdapf the result
            // is 0.0.
            if ((Lambda >= Lambdapf) && (Lambda < Lambdarf))
            {
                return Math.Min(Mp - (Mp - 0.7 * Fy * Sxc) * (Lambda - Lambdapf) / (Lambdarf - Lambdapf), 1.6 * My);
            }
            else if (Lambda >= Lambdarf)
            {
                return 0.7 * E * Sxc / MathEx.Sqr(Lambda);
            }

            return 0.0;
        }

        public override double NominalLocalBucklingOfTeeSteems(ISteelMaterial Material, ISteelSection Section, bool IsPositiveMoment)
        {
            // Only tees and double angles under negative moment get a stem strength, Fcr times
            // SrrNeg; every other case returns 0.0.
            switch (Section.Shape)
            {
                case ESteelSectionShape.eTeeSection:
                case ESteelSectionShape.eDoubleAngleSection:
                    if (!IsPositiveMoment)
                    {
                        double FCR = CriticalStressForLocalBucklingOfTeeSteems(Material.Fy, Material.E, Section);
                        return FCR * Section.SrrNeg;
                    }
                    break;
            }

            return 0.0;
        }
    }
}
