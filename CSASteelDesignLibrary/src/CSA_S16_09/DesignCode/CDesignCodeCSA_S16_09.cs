/*
 * Evaluates steel design formulas: moment, compression, tension and shear resistances, elastic
 * buckling moments and stresses, interaction ratios, slenderness and width-to-thickness limits,
 * moment amplification and torsion factors. Each method works only on the doubles and enums it is
 * given, so a caller builds a check by chaining results. For example, SlendernessRatio feeds Fe,
 * Fe feeds lambda, and lambda feeds FactoredAxialCompressionResistance; Omega2 feeds omega3, then
 * MuForMonosymmetricSections, then MrForMonosymmetricSections. The only state is the two readonly
 * collaborators set in the constructor. Most methods also add a numbered reference with a priority
 * to the shared reference list, and the branch taken picks the number, so each call both returns a
 * value and records what was used. EffectiveLengthFactors also pushes warnings into the static
 * SteelDesignLibrary.Warnings list.
 */
using System;
using CSASteelDesignLibrary.CSA_S16_09.Member;
using MathExtensions;
using SteelDesignLibrary.References;
using UnitConversions;

namespace CSASteelDesignLibrary.CSA_S16_09.DesignCode
{
    public class CDesignCodeCSA_S16_09 : IDesignCode09
    {
        /// <summary>
        /// Source of the resistance factor. Every factored result here multiplies by
        /// GetPhiStructuralSteel, except FactoredTensileRuptureResistance, which uses
        /// GetUltimatePhiStructuralSteel.
        /// </summary>
        private readonly CFactors mFactors;
        /// <summary>
        /// Receives one AddReference call per method call that records, including calls made inside
        /// helpers. MomentRatiok, called from Omega2, adds its own entry as well.
        /// </summary>
        private readonly IReferenceList mReferenceList;

        #region 2009

        /// <summary>
        /// Holds when the magnitudes M1, Ma, Mb, Mc, M2 have equal successive ratios, so they form
        /// a geometric run. For example 5,5,5,5,5 has every ratio 1, and 8,4,2,1,0.5 has every
        /// ratio 2. Signs are dropped by GetRatio before comparing.
        /// </summary>
        private static bool GetIsMomentDistributionLinear(double Ma, double Mb, double Mc, double M1, double M2)
        {
            return MathEx.IsEqual(GetRatio(M1, Ma), GetRatio(Ma, Mb)) && MathEx.IsEqual(GetRatio(Ma, Mb), GetRatio(Mb, Mc)) && MathEx.IsEqual(GetRatio(Mb, Mc), GetRatio(Mc, M2));
        }

        /// <summary>
        /// Compares magnitudes only, so 10 and -5 give 2. A zero M2 makes the quotient infinite, or
        /// NaN when M1 is also zero.
        /// </summary>
        private static double GetRatio(double M1, double M2)
        {
            return Math.Abs(M1) / Math.Abs(M2);
        }

        #endregion 2009

        #region 13.5.2 Flexure

        #region 13.5.2.1 Bending Moment Resistances

        /// <summary>
        /// Unfactored Z times Fy. No reference is recorded and no phi is applied;
        /// FactoredPlasticMomentResistance applies phi afterwards.
        /// </summary>
        public virtual double PlasticMomentResistance(double Z, double Fy)
        {
            return Z * Fy;
        }

        /// <summary>
        /// Takes Mp from PlasticMomentResistance and scales it by the structural phi.
        /// </summary>
        public virtual double FactoredPlasticMomentResistance(double Mp)
        {
            mReferenceList.AddReference(500, EPriority.Required);
            return mFactors.GetPhiStructuralSteel() * Mp;
        }

        /// <summary>
        /// Elastic counterpart of the plastic moment: S times Fy, unfactored.
        /// </summary>
        public virtual double YieldMomentResistance(double S, double Fy)
        {
            mReferenceList.AddReference(501, EPriority.Required);
            return S * Fy;
        }

        public virtual double FactoredYieldMomentResistance(double My)
        {
            mReferenceList.AddReference(501, EPriority.Required);
            return mFactors.GetPhiStructuralSteel() * My;
        }

        /// <summary>
        /// Mye is the result of EffectiveYieldMomentResistance; only phi is applied here.
        /// </summary>
        public virtual double FactoredEffectiveYieldMomentResistance(double Mye)
        {
            mReferenceList.AddReference(502, EPriority.Required);
            return mFactors.GetPhiStructuralSteel() * Mye;
        }

        public virtual double EffectiveYieldMomentResistance(double Se, double Fy)
        {
            mReferenceList.AddReference(502, EPriority.Required);
            return Se * Fy;
        }

        #endregion 13.5.2.1 Bending Moment Resistances

        #region 13.6 Lateral Torsional Buckling

        /// <summary>
        /// Factored axial yield load phi A Fy, with no reference recorded. ThinWebMomentResistance
        /// and the web case of the flexural width limits use it as the denominator of the axial
        /// ratio.
        /// </summary>
        public virtual double PhiCy(double A, double Fy)
        {
            return mFactors.GetPhiStructuralSteel() * A * Fy;
        }

        public virtual double Mr(double Mn)
        {
            mReferenceList.AddReference(504, EPriority.Required);
            return mFactors.GetPhiStructuralSteel() * Mn;
        }

        /// <summary>
        /// Elastic lateral torsional buckling moment: omega2 pi / L times sqrt(E Iy G J + (pi E /
        /// L)^2 Iy Cw). Torsion and warping terms add under the root, so a shorter L raises the
        /// warping term faster.
        /// </summary>
        public virtual double MuForDoubleSymmetricSections(double omega2, double L, double E, double G, double Iy, double J, double Cw)
        {
            mReferenceList.AddReference(506, EPriority.Optional);
            return omega2 * Math.PI / L * Math.Sqrt(E * Iy * G * J + MathEx.Sqr(Math.PI * E / L) * Iy * Cw);
        }

        /// <summary>
        /// Chooses between two equivalent-moment formulas, and caps both at 2.5. When
        /// GetIsMomentDistributionLinear holds, it uses the end-moment ratio k. Otherwise it uses
        /// the quarter-point moments Ma, Mb, Mc with the peak Mmax.
        /// </summary>
        public virtual double Omega2(double Mmax, double Ma, double Mb, double Mc, double M1, double M2)
        {
            mReferenceList.AddReference(506, EPriority.Suplementary);
            const double Limit = 2.5;
            if (GetIsMomentDistributionLinear(Ma, Mb, Mc, M1, M2))
            {
                // For equal same-sign end moments, MomentRatiok gives k = -1, so the result is
                // 1.75 - 1.05 + 0.3 = 1.0. With k = 0 it is 1.75. With k = 1 it is 3.1, which the
                // cap lowers to 2.5.
                double k = MomentRatiok(M1, M2);
                return Math.Min(1.75 + 1.05 * k + 0.3 * MathEx.Sqr(k), Limit);
            }
            else
            {
                // With uniform moment M everywhere the root is sqrt(16 M^2) = 4|M|, so the next
                // return gives 4|M| / 4|M| = 1.0, the same as the k branch.
                double Denominator = Math.Sqrt(MathEx.Sqr(Mmax) + 4.0 * MathEx.Sqr(Ma) + 7.0 * MathEx.Sqr(Mb) + 4.0 * MathEx.Sqr(Mc));
                // All moments zero leaves nothing to divide by, so the cap value 2.5 is returned
                // rather than NaN.
                if (MathEx.IsZero(Denominator))
                    return Limit;
                return Math.Min(4.0 * Math.Abs(Mmax) / Denominator, Limit);
            }
        }

        /// <summary>
        /// Below 0.67 Mp the elastic buckling moment governs. Above it, the inelastic formula is
        /// used, and it is capped at Mp.
        /// </summary>
        public virtual double MrForDoubleSymmetricClass1and2Sections(double Mu, double Mp)
        {
            // The test is inclusive, so Mu exactly 0.67 Mp takes the elastic branch and gives phi
            // times 0.67 Mp.
            if (MathEx.IsLessOrEqualThan(Mu, 0.67 * Mp))
            {
                mReferenceList.AddReference(506, EPriority.Required);
                return mFactors.GetPhiStructuralSteel() * Mu;
            }
            else
            {
                mReferenceList.AddReference(505, EPriority.Optional);
                // The result is capped at phi Mp; for example Mu = 2 Mp gives 1.15 x 0.86
                // = 0.989 Mp before phi.
                return Math.Min(mFactors.GetPhiStructuralSteel() * 1.15 * Mp * (1.0 - 0.28 * Mp / Mu), mFactors.GetPhiStructuralSteel() * Mp);
            }
        }

        /// <summary>
        /// Same two-branch rule as the Class 1 and 2 method, with My in place of Mp. At Mu = 0.67
        /// My the inelastic formula gives 1.15 (1 - 0.28/0.67) = 0.669 My, so the two branches
        /// nearly meet. At Mu = My it gives 0.828 My before phi, under the cap.
        /// </summary>
        public virtual double MrForDoubleSymmetricClass3and4Sections(double Mu, double My)
        {
            if (MathEx.IsLessOrEqualThan(Mu, 0.67 * My))
            {
                mReferenceList.AddReference(508, EPriority.Optional);
                return mFactors.GetPhiStructuralSteel() * Mu;
            }
            else
            {
                mReferenceList.AddReference(509, EPriority.Optional);
                return Math.Min(mFactors.GetPhiStructuralSteel() * 1.15 * My * (1.0 - 0.28 * My / Mu), mFactors.GetPhiStructuralSteel() * My);
            }
        }

        /// <summary>
        /// With Betax = 0 the expression reduces exactly to MuForDoubleSymmetricSections with
        /// omega3 in place of omega2. A positive Betax raises Mu and a negative one lowers it.
        /// </summary>
        public virtual double MuForMonosymmetricSections(double omega3, double L, double E, double G, double Iy, double J, double Cw, double Betax)
        {
            mReferenceList.AddReference(511, EPriority.Optional);
            return omega3 * MathEx.Sqr(Math.PI) * E * Iy / (2.0 * MathEx.Sqr(L)) *
                    (Betax + Math.Sqrt(MathEx.Sqr(Betax) + 4.0 * (G * J * MathEx.Sqr(L) / (MathEx.Sqr(Math.PI) * E * Iy) + Cw / Iy)));
        }

        /// <summary>
        /// Above Myr it interpolates linearly in L between Mp at L = Lu and Myr at L = Lyr, then
        /// applies phi. At L = Lu the result is phi Mp; halfway to Lyr it is phi (Mp + Myr) / 2.
        /// </summary>
        public virtual double MrForMonosymmetricSections(double Mu, double Mp, double Myr, double L, double Lu, double Lyr)
        {
            if (MathEx.IsLessOrEqualThan(Mu, Myr))
            {
                mReferenceList.AddReference(511, EPriority.Optional);
                return mFactors.GetPhiStructuralSteel() * Mu;
            }
            else
            {
                mReferenceList.AddReference(510, EPriority.Optional);
                return mFactors.GetPhiStructuralSteel() * (Mp - (Mp - Myr) * ((L - Lu) / (Lyr - Lu)));
            }
        }

        /// <summary>
        /// Fixed 0.7 share of the elastic moment Sx Fy. It serves as the Mu threshold and the end
        /// value of the interpolation in MrForMonosymmetricSections.
        /// </summary>
        public virtual double Myr(double Sx, double Fy)
        {
            mReferenceList.AddReference(508, EPriority.Suplementary);
            return 0.7 * Sx * Fy;
        }

        /// <summary>
        /// Hands all inputs to a new CLyrCalculator and returns its Lyr result. The length pairs
        /// with Myr as the far end of the interpolation.
        /// </summary>
        public virtual double Lyr(double Myr, double omega3, double E, double G, double Iy, double J, double Cw, double Betax)
        {
            mReferenceList.AddReference(508, EPriority.Suplementary);
            CLyrCalculator Calc = new CLyrCalculator(Myr, omega3, E, G, Iy, J, Cw, Betax);
            return Calc.Lyr();
        }

        /// <summary>
        /// Lu grows with rt and with sqrt(E/Fy). A higher yield stress therefore shortens the
        /// length over which the full Mp is kept.
        /// </summary>
        public virtual double Lu(double rt, double E, double Fy)
        {
            mReferenceList.AddReference(508, EPriority.Suplementary);
            return 1.1 * rt * Math.Sqrt(E / Fy);
        }

        /// <summary>
        /// Radius of gyration of the compression element about the weak axis, counting one third of
        /// the compressed web area with the element area.
        /// </summary>
        public virtual double rt(double InertiaCompressionElement, double AreaCompressionElement, double AreaCompressionWeb)
        {
            mReferenceList.AddReference(508, EPriority.Suplementary);
            return Math.Sqrt(InertiaCompressionElement / (AreaCompressionElement + AreaCompressionWeb / 3.0));
        }

        /// <summary>
        /// For a symmetric section Iyc = Iy/2, so (2 Iyc/Iy - 1) = 0 and Betax = 0, which turns the
        /// monosymmetric Mu into the doubly symmetric one.
        /// </summary>
        public virtual double BetaxForMonosymmetricSections(double ho, double Iyc, double Iy, double Ix)
        {
            mReferenceList.AddReference(511, EPriority.Suplementary);
            return 0.9 * ho * (2.0 * Iyc / Iy - 1.0) * (1.0 - MathEx.Sqr(Iy / Ix));
        }

        /// <summary>
        /// At Iyc/Iy = 0.5 the factor is 0.5 + 2 x 0.25 = 1, so omega3 equals omega2, matching
        /// omega3ForTwoFlangesSection.
        /// </summary>
        public virtual double omega3(double omega2, double Iyc, double Iy)
        {
            mReferenceList.AddReference(511, EPriority.Suplementary);
            return omega2 * (0.5 + 2.0 * MathEx.Sqr(Iyc / Iy));
        }

        public virtual double omega3ForTSection()
        {
            mReferenceList.AddReference(511, EPriority.Suplementary);
            return 1.0;
        }

        public virtual double omega3ForTwoFlangesSection(double omega2)
        {
            mReferenceList.AddReference(511, EPriority.Suplementary);
            return omega2;
        }

        /// <summary>
        /// Equals d - 2 Tgc - 2 tf. For d = 400, Tgc = 10, tf = 15 it gives (200 - 25) x 2 = 350.
        /// </summary>
        public virtual double hoIShapedSections(double d, double Tgc, double tf)
        {
            return (d / 2.0 - Tgc - tf) * 2.0;
        }

        #endregion 13.6 Lateral Torsional Buckling

        #region 13.7 Cross-Section Strenth

        #region 13.7.1 Limiting Width-to-Thickness Ratios

        /// <summary>
        /// Limit 670/sqrt(Fy in MPa) times t. Dividing Fy by the MPa unit makes the square root
        /// dimensionless, so the result is a length.
        /// </summary>
        public virtual double EffectiveWidthForFlangeSupportedAlongTwoEdges(double t, double Fy)
        {
            mReferenceList.AddReference(514, EPriority.Suplementary);
            return 670.0 * t / Math.Sqrt(Fy / UnitConversions.Stress.MPa);
        }

        public virtual double EffectiveWidthForFlangeSupportedAlongOneEdge(double t, double Fy)
        {
            mReferenceList.AddReference(515, EPriority.Suplementary);
            // The 60 t bound governs only when 200 / sqrt(Fy in MPa) exceeds 60, that is for Fy
            // below about 11 MPa. At Fy = 350 MPa the first term is 10.7 t.
            return Math.Min(200.0 * t / Math.Sqrt(Fy / UnitConversions.Stress.MPa), 60.0 * t);
        }

        public virtual double EffectiveWidthForTube(double t, double Fy)
        {
            mReferenceList.AddReference(102, EPriority.Suplementary);
            // Round tubes use Fy itself, not its square root, the same as the CircularHollow case
            // of the width limits. At Fy = 350 MPa the width is 188.6 t.
            return 66000.0 / Fy * UnitConversions.Stress.MPa * t;
        }

        #endregion 13.7.1 Limiting Width-to-Thickness Ratios

        #region 13.7.2 Thin Web Girders

        public virtual double ThinWebMomentResistance(double Mr, double Mf, double Aw, double Af, double S, double h, double w, double Cf, double PhiCy)
        {
            mReferenceList.AddReference(700, EPriority.Required);
            // Scales Mr by 1 - 0.0005 (Aw/Af)(h/w - limit). The limit is 1900 (1 - 0.65
            // |Cf|/PhiCy) divided by sqrt(|Mf| / (phi S)), a stress made dimensionless by the MPa
            // square root. The result is not bounded, so an h/w below the limit gives a factor
            // above 1.
            return Mr * (1.0 - 0.0005 * Aw / Af * (h / w - 1900.0 * Math.Sqrt(UnitConversions.Stress.MPa) * (1.0 - 0.65 * Math.Abs(Cf) / PhiCy) / Math.Sqrt(Math.Abs(Mf) / (mFactors.GetPhiStructuralSteel() * S))));
        }

        #endregion 13.7.2 Thin Web Girders

        #region 13.7.3 Sections with Upright Symmetry

        /// <summary>
        /// Rectangle b wide and t deep about its own centroidal axis parallel to b.
        /// </summary>
        public virtual double InertiaOfSegment(double b, double t)
        {
            return b * Math.Pow(t, 3) / 12.0;
        }

        /// <summary>
        /// Parallel-axis shift: adds area b t times the squared distance to the reference axis.
        /// </summary>
        public virtual double SteinerInertiaOfSegment(double b, double t, double DistanceToAxis)
        {
            return InertiaOfSegment(b, t) + b * t * MathEx.Sqr(DistanceToAxis);
        }

        public virtual double TubeMomentOfInertia(double D, double t)
        {
            // D and D - t enter as outer and inner radii in pi/4 (r^4 - ri^4).
            return Math.PI / 4.0 * (Math.Pow(D, 4) - Math.Pow(D - t, 4));
        }

        /// <summary>
        /// Elastic buckling moment of a single angle. Betaw adds to the root term, so a positive
        /// Betaw raises Mu, and Betaw = 0 leaves only the root term.
        /// </summary>
        public virtual double MuForSingleAngles(double omega2, double L, double E, double Iy, double rz, double t, double Betaw)
        {
            mReferenceList.AddReference(518, EPriority.Optional);
            return 4.9 * E * Iy * omega2 / MathEx.Sqr(L) * (Math.Sqrt(MathEx.Sqr(Betaw) + 0.052 * MathEx.Sqr(L * t / rz)) + Betaw);
        }

        /// <summary>
        /// The two branches meet at Mu = My, where each gives phi times 0.75 My. Above My, the 1.5
        /// My cap governs once sqrt(My/Mu) falls to 0.359, that is for Mu beyond about 7.76 My.
        /// </summary>
        public virtual double MrForSingleAngles(double Mu, double Mp, double My)
        {
            if (MathEx.IsLessOrEqualThan(Mu, My))
            {
                mReferenceList.AddReference(519, EPriority.Optional);
                return mFactors.GetPhiStructuralSteel() * (0.92 - 0.17 * Mu / My) * Mu;
            }
            else
            {
                mReferenceList.AddReference(516, EPriority.Optional);
                return mFactors.GetPhiStructuralSteel() * Math.Min((1.92 - 1.17 * Math.Sqrt(My / Mu)) * My, 1.5 * My);
            }
        }

        /// <summary>
        /// Doubles the given parameter; no other adjustment is made.
        /// </summary>
        public virtual double Betaw(double LateralTorsionalParameter)
        {
            mReferenceList.AddReference(517, EPriority.Optional);
            return 2.0 * LateralTorsionalParameter;
        }

        /// <summary>
        /// Returns the summed utilisation. The strong-axis term carries a fixed 0.85 and the
        /// weak-axis term the Beta passed in. Comparing the sum with a limit is left to the caller.
        /// </summary>
        public virtual double AxialCompressionAndBendingForClass1AndClass2ISection(double Cf, double Cr, double U1x, double Mfx,
                                                                                    double Mrx, double Beta, double U1y, double Mfy, double Mry)
        {
            mReferenceList.AddReference(601, EPriority.Required);
            return Math.Abs(Cf) / Cr + 0.85 * U1x * Math.Abs(Mfx) / Mrx + Beta * U1y * Math.Abs(Mfy) / Mry;
        }

        /// <summary>
        /// Rises from 0.6 at Lambday = 0 and reaches its 0.85 cap at Lambday = 0.625.
        /// </summary>
        public virtual double Beta(double Lambday)
        {
            mReferenceList.AddReference(601, EPriority.Suplementary);
            return Math.Min(0.6 + 0.4 * Lambday, 0.85);
        }

        public virtual double BetaForBracedFramesInCrossSectionalStrength()
        {
            mReferenceList.AddReference(601, EPriority.Suplementary);
            return 0.6;
        }

        #endregion 13.7.3 Sections with Upright Symmetry

        /// <summary>
        /// Magnitudes of the factored moments are used, so the sign of Mfx or Mfy does not change
        /// the ratio.
        /// </summary>
        public virtual double BiaxialBending(double Mfx, double Mrx, double Mfy, double Mry)
        {
            mReferenceList.AddReference(600, EPriority.Optional);
            return Math.Abs(Mfx) / Mrx + Math.Abs(Mfy) / Mry;
        }

        /// <summary>
        /// Same as the I-section interaction but with both moment terms unreduced.
        /// </summary>
        public virtual double AxialCompressionAndBendingForClass1AndClass2(double Cf, double Cr, double U1x, double Mfx, double Mrx, double U1y, double Mfy, double Mry)
        {
            mReferenceList.AddReference(602, EPriority.Required);
            return Math.Abs(Cf) / Cr + U1x * Math.Abs(Mfx) / Mrx + U1y * Math.Abs(Mfy) / Mry;
        }

        /// <summary>
        /// Floors the amplification at 1, so a small Omega1 with low axial load never reduces
        /// moments at the cross-section check.
        /// </summary>
        public virtual double U1CrossSection(double Omega1, double Cf, double Ce)
        {
            mReferenceList.AddReference(600, EPriority.Suplementary);
            return Math.Max(GetU1(Omega1, Cf, Ce), 1.0);
        }

        /// <summary>
        /// When |Cf| exceeds Ce the amplifier 1/(1 - |Cf|/Ce) would be negative, so Omega1 is
        /// returned unamplified. For example Omega1 = 0.85 with Cf = 0.5 Ce gives 1.7.
        /// </summary>
        private static double GetU1(double Omega1, double Cf, double Ce)
        {
            if (MathEx.IsGreaterThan(Math.Abs(Cf), Ce))
                return Omega1;
            else
                return Omega1 / (1.0 - Math.Abs(Cf) / Ce);
        }

        /// <summary>
        /// Braced frames use GetU1 without the floor of 1, so Omega1 = 0.4 with Cf = 0 gives 0.4.
        /// Unbraced frames and any other frame type give 1.
        /// </summary>
        public virtual double U1Member(EFrameType FrameType, double Omega1, double Cf, double Ce)
        {
            mReferenceList.AddReference(601, EPriority.Suplementary);
            switch (FrameType)
            {
                case EFrameType.Unbraced:
                    return 1.0;

                case EFrameType.Braced:
                    return GetU1(Omega1, Cf, Ce);

                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// Braced frames go through U1CrossSection, so unlike U1Member this result never drops
        /// below 1.
        /// </summary>
        public virtual double U1LTBx(EFrameType FrameType, double Omega1, double Cf, double Ce)
        {
            mReferenceList.AddReference(601, EPriority.Suplementary);
            switch (FrameType)
            {
                case EFrameType.Unbraced:
                    return 1.0;

                case EFrameType.Braced:
                    return U1CrossSection(Omega1, Cf, Ce);

                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// Smaller end moment magnitude over the larger. It is positive when M1/M2 is below -ZERO,
        /// meaning opposite signs, and negative otherwise. For example M1 = 50 with M2 = -100 gives
        /// 0.5, and M1 = 50 with M2 = 100 gives -0.5.
        /// </summary>
        public virtual double MomentRatiok(double M1, double M2)
        {
            mReferenceList.AddReference(604, EPriority.Suplementary);
            double Numerator = Math.Max(Math.Abs(M1), Math.Abs(M2));
            double Denominator = Math.Min(Math.Abs(M1), Math.Abs(M2));
            // Either end moment being zero returns 0 before the division, so a zero M2 never
            // reaches M1/M2.
            if (MathEx.IsZero(Denominator))
                return 0.0;
            double Ratio = Denominator / Numerator;
            if (MathEx.IsLessThan(M1 / M2, -MathEx.ZERO))
                return Ratio;
            else
                return -Ratio;
        }

        /// <summary>
        /// Without transverse load, k = -1 gives 1.0 and k = 0 gives 0.6. The 0.4 floor applies
        /// from k = 0.5 up. Enum values not listed fall back to 0.85.
        /// </summary>
        public virtual double Omega1(ETransverseLoad TransverseLoad, double k)
        {
            mReferenceList.AddReference(604, EPriority.Suplementary);
            switch (TransverseLoad)
            {
                case ETransverseLoad.None:
                    return Math.Max(0.6 - 0.4 * k, 0.4);

                case ETransverseLoad.DistributedLoad:
                    return 1.0;

                case ETransverseLoad.ConcentratedLoad:
                    return 0.85;

                default:
                    return 0.85;
            }
        }

        /// <summary>
        /// Euler load pi^2 E I / L^2. L here is the length used for buckling, so any K factor has
        /// to be applied by the caller.
        /// </summary>
        public virtual double Ce(double E, double I, double L)
        {
            mReferenceList.AddReference(604, EPriority.Suplementary);
            return MathEx.Sqr(Math.PI) * E * I / MathEx.Sqr(L);
        }

        public virtual double AxialTensionAndBending(double Tf, double Tr, double Mfx, double Mrx, double Mfy, double Mry)
        {
            mReferenceList.AddReference(605, EPriority.Required);
            return Math.Abs(Tf) / Tr + Math.Abs(Mfx) / Mrx + Math.Abs(Mfy) / Mry;
        }

        /// <summary>
        /// Tension lowers the ratio by |Tf| Z / (Mr A), so a larger tensile force gives a smaller
        /// bending utilisation.
        /// </summary>
        public virtual double AxialTensionAndBendingClass1and2UnsupportedMembers(double Tf, double Tr, double Mf, double Mr, double Z, double A)
        {
            mReferenceList.AddReference(606, EPriority.Required);
            return Math.Abs(Mf) / Mr - Math.Abs(Tf) * Z / (Mr * A);
        }

        public virtual double AxialTensionAndBendingClass3and4UnsupportedMembers(double Tf, double Tr, double Mf, double Mr, double S, double A)
        {
            mReferenceList.AddReference(606, EPriority.Required);
            return Math.Abs(Mf) / Mr - Math.Abs(Tf) * S / (Mr * A);
        }

        /// <summary>
        /// Linear shear-moment interaction with fixed weights 0.727 and 0.455 on the two magnitude
        /// ratios.
        /// </summary>
        public virtual double ShearAndBending(double Mf, double Mr, double Vf, double Vr)
        {
            mReferenceList.AddReference(701, EPriority.Required);
            return 0.727 * Math.Abs(Mf) / Mr + 0.455 * Math.Abs(Vf) / Vr;
        }

        #endregion 13.5.2 Flexure

        #region 13.5.3 Compression

        /// <summary>
        /// Euler stress for slenderness K L / r, without recording a reference. Fe records one and
        /// then calls this.
        /// </summary>
        private double BaseFe(double E, double SlendernessRatio)
        {
            return MathEx.Sqr(Math.PI) * E / MathEx.Sqr(SlendernessRatio);
        }

        /// <summary>
        /// Class 4 sections record a different reference number, but the formula phi A Fy (1 +
        /// lambda^(2n))^(-1/n) is the same. With lambda = 0 it gives phi A Fy. With lambda = 1 and
        /// n = 1.34 the factor is 2^(-0.746) = 0.596.
        /// </summary>
        public virtual double FactoredAxialCompressionResistance(ESectionClass SectionClass, double A, double Fy, double lambda, double n)
        {
            if (SectionClass == ESectionClass.Class4)
                mReferenceList.AddReference(312, EPriority.Required);
            else
                mReferenceList.AddReference(300, EPriority.Required);
            return mFactors.GetPhiStructuralSteel() * A * Fy * Math.Pow(1.0 + Math.Pow(lambda, 2 * n), -1.0 / n);
        }

        /// <summary>
        /// Nondimensional slenderness; lambda = 1 where Fe equals Fy.
        /// </summary>
        public virtual double lambda(double Fy, double Fe)
        {
            mReferenceList.AddReference(301, EPriority.Optional);
            return Math.Sqrt(Fy / Fe);
        }

        /// <summary>
        /// Value of n for FactoredAxialCompressionResistance. The welded variant returns 2.24,
        /// which gives a higher factor at the same lambda above zero.
        /// </summary>
        public virtual double ParameterForCompressiveResistanceForHotRolled()
        {
            mReferenceList.AddReference(301, EPriority.Suplementary);
            return 1.34;
        }

        public virtual double ParameterForCompressiveResistanceForWelded()
        {
            mReferenceList.AddReference(301, EPriority.Suplementary);
            return 2.24;
        }

        public virtual double SlendernessRatio(double K, double L, double r)
        {
            mReferenceList.AddReference(300, EPriority.Suplementary);
            return K * L / r;
        }

        public virtual double Fe(double E, double SlendernessRatio)
        {
            mReferenceList.AddReference(302, EPriority.Suplementary);
            return BaseFe(E, SlendernessRatio);
        }

        /// <summary>
        /// Torsional buckling stress: the warping term uses the effective torsional length Kz Lz,
        /// and the sum is divided by A ro^2.
        /// </summary>
        public virtual double Fez(double E, double G, double A, double J, double Cw, double Kz, double Lz, double ro)
        {
            mReferenceList.AddReference(303, EPriority.Suplementary);
            return (MathEx.Sqr(Math.PI) * E * Cw / MathEx.Sqr(Kz * Lz) + G * J) / (A * MathEx.Sqr(ro));
        }

        /// <summary>
        /// Smaller root of the flexural-torsional quadratic with beta = 1 - (xo^2 + yo^2)/ro^2.
        /// With Fey = Fez = F and beta = 1 the root term vanishes and the result is F.
        /// </summary>
        public virtual double Feyz(double Fey, double Fez, double xo, double yo, double ro)
        {
            mReferenceList.AddReference(304, EPriority.Suplementary);
            double beta = 1.0 - (MathEx.Sqr(xo) + MathEx.Sqr(yo)) / MathEx.Sqr(ro);
            return (Fey + Fez) / (2.0 * beta) * (1.0 - Math.Sqrt(1.0 - 4.0 * Fey * Fez * beta / MathEx.Sqr(Fey + Fez)));
        }

        public virtual double AsymmetricFe(double Fex, double Fey, double Fez, double xo, double yo, double ro)
        {
            mReferenceList.AddReference(305, EPriority.Suplementary);
            double x1, x2, x3;

            // Equation 13-16
            double a = 1.0 - MathEx.Sqr(xo / ro) - MathEx.Sqr(yo / ro);

            // Equation 13-17
            double b = -Fex - Fey - Fez + Fey * MathEx.Sqr(xo / ro) + Fex * MathEx.Sqr(yo / ro);

            // Equation 13-18
            double c = Fex * Fey + Fex * Fez + Fey * Fez;

            // Equation 13-19
            double d = -Fex * Fey * Fez;

            // The cubic in the unknown stress is solved through the MathExtensions solver, which
            // fills three roots.
            MathExtensions.Solvers.SimpleSolver.ThirdGradeEquation(a, b, c, d, out x1, out x2, out x3);
            // The smallest of the three roots is the governing buckling stress.
            double Fyzx = Math.Min(x1, Math.Min(x2, x3));

            return Fyzx;
        }

        public virtual double AxialCompressionMaximumSlendernessRatio()
        {
            mReferenceList.AddReference(100, EPriority.Suplementary);
            return 200.0;
        }

        /// <summary>
        /// Nested switches on frame type, end condition and value type. Calculated returns 1 at
        /// once, before the frame is examined. Braced Pin_Pin and unbraced Fixed_Pin return fixed
        /// values whatever the value type. Any unlisted combination returns 1.
        /// </summary>
        public virtual double EffectiveLengthFactors(EFrameType FrameType, ECompressionEndConditions EndConditions, EEffectiveLengthFactorValueType EffectiveLengthValueType)
        {
            if (EffectiveLengthValueType == EEffectiveLengthFactorValueType.Calculated)
                return 1.0;
            switch (FrameType)
            {
                case EFrameType.Braced:
                    switch (EndConditions)
                    {
                        case ECompressionEndConditions.Fixed_Fixed:
                            switch (EffectiveLengthValueType)
                            {
                                case EEffectiveLengthFactorValueType.Theoretical:
                                    return 0.5;

                                case EEffectiveLengthFactorValueType.Recommended:
                                    return 0.65;

                                default:
                                    return 1.0;
                            }

                        case ECompressionEndConditions.Fixed_Pin:
                            switch (EffectiveLengthValueType)
                            {
                                case EEffectiveLengthFactorValueType.Theoretical:
                                    return 0.7;

                                case EEffectiveLengthFactorValueType.Recommended:
                                    return 0.8;

                                default:
                                    return 1.0;
                            }

                        case ECompressionEndConditions.Pin_Pin:
                            return 1.0;

                        case ECompressionEndConditions.Fixed_Free:
                            // Records a warning in the shared static list and still returns 1, so
                            // the caller gets a usable value.
                            SteelDesignLibrary.Warnings.Add(WarningsConstants09.WNG_COMPRESSION_FIXED_FREE_END_CONDITION_IN_BRACED_FRAME_MEMBERS);
                            return 1.0;

                        default:
                            return 1.0;
                    }

                case EFrameType.Unbraced:
                    switch (EndConditions)
                    {
                        case ECompressionEndConditions.Fixed_Fixed:
                            switch (EffectiveLengthValueType)
                            {
                                case EEffectiveLengthFactorValueType.Theoretical:
                                    return 1.0;

                                case EEffectiveLengthFactorValueType.Recommended:
                                    return 1.2;

                                default:
                                    return 1.0;
                            }

                        case ECompressionEndConditions.Fixed_Pin:
                            return 2.0;

                        case ECompressionEndConditions.Pin_Pin:
                            // Same pattern: the warning is added and K = 1 is returned.
                            SteelDesignLibrary.Warnings.Add(WarningsConstants09.WNG_COMPRESSION_PIN_PIN_END_RESTRAINT_IN_MOMENT_FRAME_MEMBER);
                            return 1.0;

                        case ECompressionEndConditions.Fixed_Free:
                            switch (EffectiveLengthValueType)
                            {
                                case EEffectiveLengthFactorValueType.Theoretical:
                                    return 2.0;

                                case EEffectiveLengthFactorValueType.Recommended:
                                    return 2.1;

                                default:
                                    return 1.0;
                            }

                        default:
                            return 1.0;
                    }

                default:
                    return 1.0;
            }
        }

        public virtual double MinimumEffectiveSlendernessRatioForPlanarTrusses(double L, double rPy)
        {
            mReferenceList.AddReference(306, EPriority.Suplementary);
            return 0.95 * L / rPy;
        }

        public virtual double MinimumEffectiveSlendernessRatioForSpaceTrusses(double L, double rPy)
        {
            mReferenceList.AddReference(309, EPriority.Suplementary);
            return 0.82 * L / rPy;
        }

        /// <summary>
        /// Equal legs give bl/bs = 1 and a factor of 0. Legs in a 2:1 ratio give 4 x 3 = 12.
        /// </summary>
        public virtual double ShortLegFactorForPlanarTrusses(double bl, double bs)
        {
            mReferenceList.AddReference(306, EPriority.Suplementary);
            return 4.0 * (MathEx.Sqr(bl / bs) - 1.0);
        }

        public virtual double ShortLegFactorForSpaceTrusses(double bl, double bs)
        {
            mReferenceList.AddReference(309, EPriority.Suplementary);
            return 6.0 * (MathEx.Sqr(bl / bs) - 1.0);
        }

        /// <summary>
        /// The two branches meet at L/rx = 80, where both give 132 before adding the short-leg
        /// factor. The minimum limit from MinimumEffectiveSlendernessRatioForPlanarTrusses is
        /// applied as a floor.
        /// </summary>
        public virtual double EffectiveSlendernessRatioForAnglesMembersOfPlanarTrusses(double K, double rx, double L, double ShortLegFactor, double MinimumEffectiveSlendernessRatioLimit)
        {
            if (L / rx <= 80.0)
            {
                mReferenceList.AddReference(307, EPriority.Optional);
                return Math.Max(72.0 + 0.75 * L / rx + ShortLegFactor, MinimumEffectiveSlendernessRatioLimit);
            }
            else
            {
                mReferenceList.AddReference(308, EPriority.Optional);
                return Math.Max(32.0 + 1.25 * L / rx + ShortLegFactor, MinimumEffectiveSlendernessRatioLimit);
            }
        }

        /// <summary>
        /// The branches meet at L/rx = 75, where both give 120.
        /// </summary>
        public virtual double EffectiveSlendernessRatioForAnglesMembersOfSpaceTrusses(double K, double rx, double L, double ShortLegFactor, double MinimumEffectiveSlendernessRatio)
        {
            if (L / rx <= 75.0)
            {
                mReferenceList.AddReference(310, EPriority.Optional);
                return Math.Max(60.0 + 0.8 * L / rx + ShortLegFactor, MinimumEffectiveSlendernessRatio);
            }
            else
            {
                mReferenceList.AddReference(311, EPriority.Optional);
                return Math.Max(45.0 + L / rx + ShortLegFactor, MinimumEffectiveSlendernessRatio);
            }
        }

        public virtual double MaximumSpacingForStaggeredConnectorsForIWithCoverPlatesMember(double t, double Fy)
        {
            mReferenceList.AddReference(313, EPriority.Optional);
            return 525 * t / Math.Sqrt(Fy / UnitConversions.Stress.MPa);
        }

        public virtual double MaximumSpacingForNonStaggeredConnectorsForIWithCoverPlatesMember(double t, double Fy)
        {
            mReferenceList.AddReference(314, EPriority.Optional);
            return 330 * t / Math.Sqrt(Fy / UnitConversions.Stress.MPa);
        }

        /// <summary>
        /// Spacing is the whole-member slenderness times the component radius ri.
        /// </summary>
        public virtual double MaximumSpacingForHotRolledBuiltUpMembers(double MemberSlendernessAsAWhole, double ri)
        {
            mReferenceList.AddReference(315, EPriority.Optional);
            return MemberSlendernessAsAWhole * ri;
        }

        /// <summary>
        /// Square-root sum of the two slenderness values.
        /// </summary>
        public virtual double EquivalentSlendernessRatioForBuiltUpmembers(double ro, double ri)
        {
            mReferenceList.AddReference(315, EPriority.Optional);
            return Math.Sqrt(MathEx.Sqr(ro) + MathEx.Sqr(ri));
        }

        public virtual double ComponentPartEffectiveSlendernessFactor(bool SnugTigthBolt)
        {
            mReferenceList.AddReference(315, EPriority.Optional);
            if (SnugTigthBolt)
                return 1.0;
            else
                return 0.65;
        }

        #endregion 13.5.3 Compression

        /// <summary>
        /// Both collaborators are kept for the object's lifetime. Every factored result reads phi
        /// from Factors and each recording method writes to ReferenceList.
        /// </summary>
        public CDesignCodeCSA_S16_09(CFactors Factors, IReferenceList ReferenceList)
        {
            mFactors = Factors;
            mReferenceList = ReferenceList;
        }

        #region 13.8 Amplification of Bending Moment

        /// <summary>
        /// Gravity moment Mfg is taken as is, and only the translational moment Mft is amplified by
        /// U2.
        /// </summary>
        public virtual double AmplifiedDesignMoment(double Mfg, double U2, double Mft)
        {
            mReferenceList.AddReference(800, EPriority.Required);
            return Mfg + U2 * Mft;
        }

        /// <summary>
        /// For Sum Cf Deltaf / (Sum Vf h) = 0.2 the amplifier is 1/0.8 = 1.25. The result grows
        /// without bound as the ratio nears 1.
        /// </summary>
        public virtual double U2(double SumCf, double SumVf, double Deltaf, double h)
        {
            mReferenceList.AddReference(801, EPriority.Required);
            return 1.0 / (1.0 - SumCf * Deltaf / (SumVf * h));
        }

        #endregion 13.8 Amplification of Bending Moment

        #region 13.9 Shear Resistance

        #region 13.9.1 General

        /// <summary>
        /// Fs comes from UnstiffenedWebFs or StiffenedWebFs.
        /// </summary>
        public virtual double FactoredShearResistance(double Aw, double Fs)
        {
            mReferenceList.AddReference(400, EPriority.Required);
            return mFactors.GetPhiStructuralSteel() * Aw * Fs;
        }

        #endregion 13.9.1 General

        #region 13.9.2 Unstiffened Webs

        /// <summary>
        /// Picks among three stress regimes by web slenderness h_w. At Fy = 350 MPa the limits are
        /// 54.2 and 76.7. At the first limit the middle formula gives 231 MPa, equal to 0.66 Fy. At
        /// the second, the middle and last formulas both give 163.4 MPa, so the branches meet.
        /// </summary>
        public virtual double UnstiffenedWebFs(double h_w, double Fy)
        {
            double Limit1 = 1014.0 / Math.Sqrt(Fy / UnitConversions.Stress.MPa);
            double Limit2 = 1435.0 / Math.Sqrt(Fy / UnitConversions.Stress.MPa);
            if (MathEx.IsLessOrEqualThan(h_w, Limit1))
            {
                mReferenceList.AddReference(401, EPriority.Optional);
                return 0.66 * Fy;
            }
            else if (MathEx.IsLessOrEqualThan(h_w, Limit2))
            {
                mReferenceList.AddReference(402, EPriority.Optional);
                // Fy is made dimensionless for the root, and the MPa factor outside turns the
                // result back into a stress.
                return 670.0 * Math.Sqrt(Fy / UnitConversions.Stress.MPa) * UnitConversions.Stress.MPa / h_w;
            }
            else
            {
                mReferenceList.AddReference(403, EPriority.Optional);
                return 961200.0 * UnitConversions.Stress.MPa / MathEx.Sqr(h_w);
            }
        }

        #endregion 13.9.2 Unstiffened Webs

        #region 13.9.3 Stiffened Webs

        /// <summary>
        /// Each limit scales with sqrt(kv/Fy). Fcri and Fcre are supplied by the caller, normally
        /// from Fcri and Fcre below with the same kv. The two upper regimes add ka (0.5 Fy - 0.866
        /// F) for post-buckling action.
        /// </summary>
        public virtual double StiffenedWebFs(double h_w, double Fy, double kv, double ka, double Fcri, double Fcre)
        {
            double Limit1 = 439.0 * Math.Sqrt(kv * UnitConversions.Stress.MPa / Fy);
            double Limit2 = 502.0 * Math.Sqrt(kv * UnitConversions.Stress.MPa / Fy);
            double Limit3 = 621.0 * Math.Sqrt(kv * UnitConversions.Stress.MPa / Fy);
            if (MathEx.IsLessOrEqualThan(h_w, Limit1))
            {
                mReferenceList.AddReference(405, EPriority.Optional);
                return 0.66 * Fy;
            }
            else if (MathEx.IsLessOrEqualThan(h_w, Limit2))
            {
                mReferenceList.AddReference(406, EPriority.Optional);
                return Fcri;
            }
            else if (MathEx.IsLessOrEqualThan(h_w, Limit3))
            {
                mReferenceList.AddReference(407, EPriority.Optional);
                return Fcri + ka * (0.5 * Fy - 0.866 * Fcri);
            }
            else
            {
                mReferenceList.AddReference(408, EPriority.Optional);
                return Fcre + ka * (0.5 * Fy - 0.866 * Fcre);
            }
        }

        /// <summary>
        /// Both branches give 9.34 at a/h = 1, so the split is continuous.
        /// </summary>
        public virtual double kv(double a_h)
        {
            mReferenceList.AddReference(404, EPriority.Suplementary);
            if (MathEx.IsLessThan(a_h, 1.0))
                return 4.0 + 5.34 / MathEx.Sqr(a_h);
            else
                return 5.34 + 4.0 / MathEx.Sqr(a_h);
        }

        /// <summary>
        /// a/h = 1 gives 1/sqrt(2) = 0.707. Longer panels lower the post-buckling share.
        /// </summary>
        public virtual double ka(double a_h)
        {
            mReferenceList.AddReference(404, EPriority.Suplementary);
            return 1.0 / Math.Sqrt(1.0 + MathEx.Sqr(a_h));
        }

        public virtual double Fcri(double h_w, double Fy, double kv)
        {
            mReferenceList.AddReference(404, EPriority.Optional);
            return 290.0 * Math.Sqrt(Fy / UnitConversions.Stress.MPa * kv) * UnitConversions.Stress.MPa / h_w;
        }

        public virtual double Fcre(double h_w, double kv)
        {
            mReferenceList.AddReference(404, EPriority.Optional);
            return 180000.0 * UnitConversions.Stress.MPa * kv / MathEx.Sqr(h_w);
        }

        #endregion 13.9.3 Stiffened Webs

        #region 13.9.4 Tubular Members

        /// <summary>
        /// Returns the larger of the length-dependent and length-independent critical stresses, and
        /// records which one governed.
        /// </summary>
        public virtual double FcrTubularMembers(double E, double Lv, double D, double t)
        {
            double Fcr_1 = 1.6 * E / (Math.Sqrt(Lv / D) * Math.Pow(D / t, 1.25));
            double Fcr_2 = 0.78 * E / Math.Pow(D / t, 1.5);
            if (MathEx.IsGreaterThan(Fcr_1, Fcr_2))
            {
                mReferenceList.AddReference(417, EPriority.Optional);
                return Fcr_1;
            }
            else
            {
                mReferenceList.AddReference(418, EPriority.Optional);
                return Fcr_2;
            }
        }

        /// <summary>
        /// Uses half the gross area as the shear area. The stress is Fcr, limited to 0.66 Fy.
        /// </summary>
        public virtual double FactoredShearResistanceForTubularMembers(double A, double Fcr, double Fy)
        {
            if (MathEx.IsGreaterThan(Fcr, 0.66 * Fy))
            {
                mReferenceList.AddReference(409, EPriority.Required);
                return mFactors.GetPhiStructuralSteel() * 0.66 * Fy * (A / 2.0);
            }
            else
            {
                mReferenceList.AddReference(416, EPriority.Required);
                return mFactors.GetPhiStructuralSteel() * Fcr * (A / 2.0);
            }
        }

        #endregion 13.9.4 Tubular Members

        #region 13.9.5 Cross Sections Without Two Flanges

        public virtual double FactoredShearResistanceForCrossSectionsNotHavingTwoFlanges(double A, double Fy)
        {
            mReferenceList.AddReference(410, EPriority.Required);
            return 0.66 * mFactors.GetPhiStructuralSteel() * A * Fy;
        }

        #endregion 13.9.5 Cross Sections Without Two Flanges

        #region 13.9.6 Shear Buckling Resistance

        public virtual double WebPlateBucklingCoefficient()
        {
            mReferenceList.AddReference(412, EPriority.Suplementary);
            return 5.0;
        }

        public virtual double WebPlateBucklingCoefficientForWeakAxis()
        {
            mReferenceList.AddReference(420, EPriority.Suplementary);
            return 1.2;
        }

        public virtual double WebPlateBucklingCoefficientForT()
        {
            mReferenceList.AddReference(412, EPriority.Suplementary);
            return 1.2;
        }

        /// <summary>
        /// Shear coefficient Cv. It is 1 below Limit1 and Limit1/h_tw up to Limit2, where it is
        /// 1.1/1.37 = 0.803. Beyond Limit2 the elastic formula gives 1.51/1.37^2 = 0.804 at that
        /// point.
        /// </summary>
        public virtual double WebShearCoefficient(double E, double Fy, double kv, double h_tw)
        {
            double Limit1 = 1.1 * Math.Sqrt(kv * E / Fy);
            double Limit2 = 1.37 * Math.Sqrt(kv * E / Fy);
            if (MathEx.IsLessThan(h_tw, Limit1))
            {
                mReferenceList.AddReference(413, EPriority.Optional);
                return 1.0;
            }
            else if (MathEx.IsLessThan(h_tw, Limit2))
            {
                mReferenceList.AddReference(414, EPriority.Optional);
                return Limit1 / h_tw;
            }
            else
            {
                mReferenceList.AddReference(415, EPriority.Optional);
                return 1.51 * E * kv / (MathEx.Sqr(h_tw) * Fy);
            }
        }

        /// <summary>
        /// Cv comes from WebShearCoefficient with the same Fy.
        /// </summary>
        public virtual double FactoredShearBucklingResistanceForCrossSections(double Aw, double Fy, double Cv)
        {
            mReferenceList.AddReference(411, EPriority.Required);
            return mFactors.GetPhiStructuralSteel() * 0.6 * Fy * Aw * Cv;
        }

        public virtual double WebPlateBucklingCoefficientForL()
        {
            mReferenceList.AddReference(419, EPriority.Suplementary);
            return 1.2;
        }

        #endregion 13.9.6 Shear Buckling Resistance

        #endregion 13.9 Shear Resistance

        #region 13.3 Tension

        public virtual double FactoredTensileYieldingResistance(double Ag, double Fy)
        {
            mReferenceList.AddReference(200, EPriority.Required);
            return mFactors.GetPhiStructuralSteel() * Ag * Fy;
        }

        /// <summary>
        /// Uses the ultimate phi from CFactors instead of the structural phi used for yielding.
        /// </summary>
        public virtual double FactoredTensileRuptureResistance(double An, double Fu)
        {
            mReferenceList.AddReference(200, EPriority.Required);
            return mFactors.GetUltimatePhiStructuralSteel() * An * Fu;
        }

        public virtual double AxialTensionMaximumSlendernessRatio(EStructureType StructureType)
        {
            mReferenceList.AddReference(101, EPriority.Suplementary);
            if (StructureType == EStructureType.Truss)
                return 240.0;
            else
                return 300.0;
        }

        /// <summary>
        /// Returns a fixed 600 mm expressed through the Length unit.
        /// </summary>
        public virtual double MaximumSpacingForInContactHotRolledShapesInTension(double ri)
        {
            mReferenceList.AddReference(202, EPriority.Suplementary);
            return 600.0 * UnitConversions.Length.mm;
        }

        public virtual double MaximumSpacingForNotInContactHotRolledShapesInTension(double ri)
        {
            mReferenceList.AddReference(201, EPriority.Suplementary);
            return 300.0 * ri;
        }

        /// <summary>
        /// Spacing is 36 t, but no more than 450 mm.
        /// </summary>
        public virtual double MaximumSpacingForIWithCoverPlatesMemberInTension(double t)
        {
            mReferenceList.AddReference(201, EPriority.Suplementary);
            return Math.Min(36.0 * t, 450.0 * UnitConversions.Length.mm);
        }

        #endregion 13.3 Tension

        #region Common

        /// <summary>
        /// Coefficient over sqrt(Fy in MPa), except round tubes and bars, which divide by Fy. An
        /// element type not listed sets Limit to 0. EffectiveWidth relies on this value.
        /// </summary>
        public void MaximumWidthToThicknessRatioLimitForAxialCompression(EElementType ElementType, double Fy, out double Limit)
        {
            mReferenceList.AddReference(102, EPriority.Optional);
            switch (ElementType)
            {
                case EElementType.SupportedAlongOneEdgeSymmetricAxis:
                case EElementType.SupportedAlongOneEdgeUnsymmetricAxis:
                    Limit = 200.0 / Math.Sqrt(Fy / UnitConversions.Stress.MPa);
                    break;

                case EElementType.Stem_T:
                    Limit = 340.0 / Math.Sqrt(Fy / UnitConversions.Stress.MPa);
                    break;

                case EElementType.FlangesOfRectangularHollow:
                case EElementType.FlangesOfBox:
                case EElementType.WebsSupportedOnBothEdges:
                    Limit = 670.0 / Math.Sqrt(Fy / UnitConversions.Stress.MPa);
                    break;

                case EElementType.PerforatedCoverPlates:
                    Limit = 840.0 / Math.Sqrt(Fy / UnitConversions.Stress.MPa);
                    break;

                case EElementType.CircularHollow:
                case EElementType.Bars:
                    Limit = 23000.0 * UnitConversions.Stress.MPa / Fy;
                    break;

                default:
                    Limit = 0;
                    break;
            }
        }

        /// <summary>
        /// The three limits are the Class 1, Class 2 and Class 3 bounds. A value of 0 means that
        /// class does not apply to the element. FyDivisor is Fy itself for round elements and sqrt(Fy)
        /// for all others.
        /// </summary>
        public void MaximumWidthToThicknessRatioLimitsForFlexuralCompression(EElementType ElementType, double Fy, double? Cf, double? PhiCy, out double Limit1, out double Limit2, out double Limit3)
        {
            double FyDivisor;
            switch (ElementType)
            {
                case EElementType.CircularHollow:
                case EElementType.Bars:
                    FyDivisor = Fy / UnitConversions.Stress.MPa;
                    break;

                default:
                    FyDivisor = Math.Sqrt(Fy / UnitConversions.Stress.MPa);
                    break;
            }

            switch (ElementType)
            {
                case EElementType.SupportedAlongOneEdgeSymmetricAxis:
                    Limit1 = 145.0 / FyDivisor;
                    Limit2 = 170.0 / FyDivisor;
                    Limit3 = 200.0 / FyDivisor;
                    break;

                case EElementType.SupportedAlongOneEdgeUnsymmetricAxis:
                    Limit1 = 0.0;
                    Limit2 = 0.0;
                    Limit3 = 200.0 / FyDivisor;
                    break;

                case EElementType.Stem_T:
                    Limit1 = 145.0 / FyDivisor;
                    Limit2 = 170.0 / FyDivisor;
                    Limit3 = 340.0 / FyDivisor;
                    break;

                case EElementType.FlangesOfRectangularHollow:
                    Limit1 = 420.0 / FyDivisor;
                    Limit2 = 525.0 / FyDivisor;
                    Limit3 = 670.0 / FyDivisor;
                    break;

                case EElementType.FlangesOfBox:
                    Limit1 = 525.0 / FyDivisor;
                    Limit2 = 525.0 / FyDivisor;
                    Limit3 = 670.0 / FyDivisor;
                    break;

                case EElementType.WebsSupportedOnBothEdges:
                    // Cf and PhiCy are dereferenced only in this case, so other element types may
                    // pass null. With AxialRatio 0.5 at Fy = 350 MPa, Limit1 is 58.8 x 0.805 =
                    // 47.3.
                    double AxialRatio = Math.Abs(Cf.Value) / PhiCy.Value;
                    if (MathEx.IsLessOrEqualThan(AxialRatio, 1.0))
                    {
                        Limit1 = 1100.0 / FyDivisor * (1.0 - 0.39 * AxialRatio);
                        Limit2 = 1700.0 / FyDivisor * (1.0 - 0.61 * AxialRatio);
                        Limit3 = 1900.0 / FyDivisor * (1.0 - 0.65 * AxialRatio);
                    }
                    else
                    {
                        // Above full axial yield all three limits collapse to 670/sqrt(Fy), the
                        // axial compression web limit.
                        Limit1 = 670.0 / FyDivisor;
                        Limit2 = Limit1;
                        Limit3 = Limit1;
                    }
                    break;

                case EElementType.CircularHollow:
                    Limit1 = 13000.0 / FyDivisor;
                    Limit2 = 18000.0 / FyDivisor;
                    Limit3 = 66000.0 / FyDivisor;
                    break;

                case EElementType.Bars:
                    Limit1 = 0.0;
                    Limit2 = 0.0;
                    Limit3 = 66000.0 / FyDivisor;
                    break;

                default:
                    Limit1 = 0.0;
                    Limit2 = 0.0;
                    Limit3 = 0.0;
                    break;
            }
        }

        /// <summary>
        /// Turns the axial-compression width-to-thickness limit into a width. An element type
        /// without a limit therefore gives 0, and the reference is recorded by the called method.
        /// </summary>
        public double EffectiveWidth(EElementType ElementType, double Fy, double ElementThickness)
        {
            double EffectiveWidth;

            MaximumWidthToThicknessRatioLimitForAxialCompression(ElementType, Fy, out EffectiveWidth);

            return EffectiveWidth * ElementThickness;
        }

        #endregion Common

        /// <summary>
        /// Adds the two bending stresses and the flange warping stress scaled by Beta, each taken
        /// by magnitude.
        /// </summary>
        public virtual double BendingAndTorsionNormalStresses(double Mx, double Sx, double My, double Sy, double Mfl, double Syflange, double Beta)
        {
            mReferenceList.AddReference(900, EPriority.Required);
            return Math.Abs(Mx) / Sx + Math.Abs(My) / Sy + Beta * Math.Abs(Mfl) / Syflange;
        }

        /// <summary>
        /// u has units of 1/length, so StiffnessRatioPerLength gives the dimensionless uL used by
        /// the Beta tables.
        /// </summary>
        public virtual double PureTorsionToWarpingStiffnessRatio(double E, double G, double J, double Cw)
        {
            mReferenceList.AddReference(900, EPriority.Suplementary);
            return Math.Sqrt(G * J / (E * Cw));
        }

        public virtual double StiffnessRatioPerLength(double u, double L)
        {
            mReferenceList.AddReference(900, EPriority.Suplementary);
            return u * L;
        }

        /// <summary>
        /// Looks Beta up against uL in the paired arrays. For uL = 1.5 the neighbouring table
        /// entries are 0.91 and 0.70. Values outside 0.5 to 10 are left to
        /// MathEx.InterpolationMultipleLine.
        /// </summary>
        public virtual double BetaUniformTorque(double uL)
        {
            mReferenceList.AddReference(901, EPriority.Suplementary);
            double[] Beta = new double[9] { 0.97, 0.91, 0.70, 0.51, 0.37, 0.27, 0.20, 0.12, 0.08 };
            double[] uLAux = new double[9] { 0.5, 1, 2, 3, 4, 5, 6, 8, 10 };

            return MathEx.InterpolationMultipleLine(uL, uLAux, Beta);
        }

        public virtual double BetaConcentratedTorque(double a, double uL)
        {
            mReferenceList.AddReference(901, EPriority.Suplementary);
            // The first row holds the load positions a, and the first column holds uL. Each other
            // cell is Beta at that pair, and its top-left cell is not a lookup value.
            double[,] Beta = new double[,] { { 0.0, 0.1, 0.2, 0.3, 0.4, 0.5 },
                                             { 0.5, 0.99, 0.99, 0.98, 0.98, 0.98 },
                                             { 1.0, 0.97, 0.95, 0.94, 0.93, 0.92},
                                             { 2.0, 0.91, 0.84, 0.80, 0.77, 0.76},
                                             { 3.0, 0.83, 0.72, 0.65, 0.62, 0.60},
                                             { 4.0, 0.76, 0.62, 0.54, 0.50, 0.48},
                                             { 5.0, 0.70, 0.54, 0.45, 0.41, 0.39},
                                             { 6.0, 0.65, 0.47, 0.39, 0.34, 0.33},
                                             { 8.0, 0.55, 0.37, 0.30, 0.26, 0.25},
                                             { 10.0, 0.48, 0.31, 0.24, 0.21, 0.20}};
            // Positions past 0.5 are mirrored about mid-span before the lookup, so a = 0.7 reads
            // the column for 0.3.
            if (MathEx.IsGreaterThan(a, 0.5))
                return MathEx.InterpolateInAMatrix(Beta, uL, 1.0 - a);
            else
                return MathEx.InterpolateInAMatrix(Beta, uL, a);
        }

        /// <summary>
        /// Half the given elastic section modulus.
        /// </summary>
        public virtual double FlangeSectionModulusForIShapedSections(double ElasticModulus)
        {
            mReferenceList.AddReference(900, EPriority.Suplementary);
            return ElasticModulus / 2.0;
        }

        /// <summary>Returns the equivalent torsion due to lateral shear transfer</summary>
        public virtual double TorsionDueToLateralShear(double DistanceFromTopFlangeToShearCenter, double DistanceBetweenFlangeCentroids, double LateralShear, double Torsion, double Length)
        {
            mReferenceList.AddReference(900, EPriority.Suplementary);
            // Lateral shear times the shear-centre offset, divided by the flange centroid spacing.
            // For an offset of 100, spacing 400 and shear 20 this gives 5.
            double ece = DistanceFromTopFlangeToShearCenter * LateralShear / DistanceBetweenFlangeCentroids;
            // Adds ece times Length/4 to the applied torsion; with ece = 5 and Length = 4000 the
            // addition is 5000.
            return Torsion + ece * Length / 4.0;
        }

        #endregion 2009
    }
}
