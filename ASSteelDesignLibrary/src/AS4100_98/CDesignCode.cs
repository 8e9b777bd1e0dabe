/*
 * Collects steel member design formulas for tension, compression, bending, lateral-torsional
 * buckling, moment amplification, combined actions, shear and plate slenderness. Each method
 * returns one capacity, factor or ratio computed from plain doubles and enums. Callers chain them.
 * For compression, leCompression feeds Lambdan, which with Alphab feeds Lambda, then EpsilonFactor
 * and Alphac, then Nc and PhiNc. For bending, kt, kl and kr feed leBending, which feeds the Mo
 * methods, whose results with Ms give Alphas, Mb and PhiMb. Most methods record a numbered
 * reference and priority on the list given to the constructor, the only instance state, and
 * several combined-action methods return null when the axial load exceeds its capacity.
 */
using System;
using SteelDesignLibrary.References;
using MathExtensions;
using SteelSectionsLibrary;
using UnitConversions;
using SteelDesignLibrary;
using ASSteelDesignLibrary;

namespace AS4100_98
{
    /// <summary>
    /// AS4100 (1998) implementation of IDesignCode.
    /// </summary>
    public class CDesignCode: IDesignCode
    {
        #region Axial.

        #region Axial Tension.

        /// <summary>
        /// Clause 3.2
        /// The limit below which the ratio 100*Aho/Ag or 100*Aho/ALg < L.
        /// Aho: total area of holes in the platens in the effective section.
        /// Ag or ALg: gross area of the effective section that has uniform stress distribution.
        /// Fy: Yield strength of steel.
        /// Fu: Tensile strength of steel.
        /// </summary>
        private static double GetHolesAreaLimit(double Fy, double Fu)
        {
            // Returns a percentage. For Fy = 250 and Fu = 410, 0.85*410 = 348.5 and 250/348.5 =
            // 0.717, giving 100*(1 - 0.717) = 28.3. An compares 100*HolesArea/Ag against this
            // value. When Fy exceeds 0.85*Fu the limit turns negative, so no hole ratio falls
            // below it.
            return 100 * (1 - Fy / (0.85 * Fu));
        }

        /// <summary>
        /// phi*Nt
        /// Axial tension capacity.
        /// Clause 3.2.1
        /// </summary>
        public virtual double PhiNt(double Nt)
        {
            // Records reference 400 as Required on the injected list on every call. It then scales
            // the nominal capacity, normally the value from Nt, by PhiAxialTension.
            mReferenceList.AddReference(400, EPriority.Required);
            return PhiAxialTension() * Nt;
        }

        /// <summary>
        /// Clause 3.2.1
        /// Nt = Min{Ag*Fy, 0.85*kt*An*Fu}
        /// </summary>
        public virtual double Nt(double Fy, double Fu, double Ag, double An, double kt)
        {
            mReferenceList.AddReference(401, EPriority.Optional);
            // Two capacities are computed and the smaller governs: gross yield Ag*Fy and net
            // fracture 0.85*kt*An*Fu. For example, Ag = 1000 and Fy = 250 give 250000, while An =
            // 800, kt = 1 and Fu = 410 give 278800, so 250000 is returned.
            double A = Ag * Fy;
            double B = 0.85 * kt * An * Fu;
            return Math.Min(A, B);
        }

        #endregion Axial Tension.

        #region Axial Compression.

        /// <summary>
        /// phi*Ncxo
        /// Axial compression capacity.
        /// Clause 6.2.1
        /// </summary>
        public virtual double PhiNs(double Ns)
        {
            // Follows the same pattern as PhiNt but uses PhiAxialCompression. Ns is expected to be
            // the section capacity from Ns().
            mReferenceList.AddReference(500, EPriority.Required);
            return PhiAxialCompression() * Ns;
        }

        /// <summary>
        /// Clause 6.2
        /// Ns = kf*An*Fy.
        /// </summary>
        public virtual double Ns(double kf, double An, double Fy)
        {
            mReferenceList.AddReference(501, EPriority.Required);
            // Takes kf from kf() and An from An(). Fy must share the unit system of the area so
            // that the product is a force.
            return kf * An * Fy;
        }

        /// <summary>
        /// Clause 6.2
        /// Net area.
        /// </summary>       
        public virtual double An(double Ag, double HolesArea, double Fy, double Fu)
        {
            mReferenceList.AddReference(501, EPriority.Optional);
            // Small holes are ignored. With Ag = 1000, Fy = 250 and Fu = 410 the limit is 28.3, so
            // 200 of hole area (ratio 20) returns 1000, while 300 of hole area (ratio 30) returns
            // 700.
            return (100 * (HolesArea / Ag) < GetHolesAreaLimit(Fy, Fu)) ? Ag : Ag - HolesArea;
        }

        /// <summary>
        /// Clause 6.2
        /// Stress distribution efficience factor.
        /// </summary>
        public virtual double kf(double Ae, double Ag)
        {
            mReferenceList.AddReference(502, EPriority.Optional);
            // Gives the ratio of effective to gross area, where 1 means the whole section is
            // effective. Alphab and PhiMrxCompactEqualFlangesAndRectHollowSection branch on
            // whether this ratio equals 1 or falls below it.
            return Ae / Ag;
        }

        /// <summary>
        /// Clause 6.2.1
        /// Circular hollow sections.
        /// lamda*e,y = 82
        /// </summary>
        public virtual double lambdaeyCircularHollowSection()
        {
            mReferenceList.AddReference(507, EPriority.Optional);
            // Returns a fixed yield slenderness limit for circular hollow sections as a plain
            // number, with no inputs.
            return 82;
        }

        /// <summary>
        /// Clause 6.2.1.
        /// lamba*e
        /// Uniform element under a uniform compressive stress.
        /// </summary>
        public virtual double be(double b, double Lambdae, double Lambdaey)
        {
            mReferenceList.AddReference(503, EPriority.Required);
            // Scales the width by the ratio of yield limit to actual slenderness, never exceeding
            // b. For example, b = 100, Lambdae = 40 and Lambdaey = 30 give 75. When Lambdae is
            // below Lambdaey the ratio exceeds 1, so b itself is returned.
            return Math.Min(b, b * (Lambdaey / Lambdae));
        }

        /// <summary>
        /// Clause 6.2.1.
        /// lamba*e
        /// Outstand under a uniform compressive stress.
        /// </summary>
        public virtual double de(double d, double Lambdae, double Lambdaey)
        {
            mReferenceList.AddReference(503, EPriority.Required);
            // Computes two reductions, keeps the smaller, then caps the result at d. For example,
            // d = 100, Lambdaey = 16 and Lambdae = 32 give A = 100*sqrt(0.5) = 70.7 and B =
            // 100*(1.5)^2 = 225, so 70.7 is returned.
            double A = d * Math.Sqrt(Lambdaey / Lambdae);
            double B = d * (3 * Lambdaey / Lambdae).Sqr();
            double X = Math.Min(A, B);
            return Math.Min(d, X);
        }

        /// <summary>
        /// Clause 6.2.1.
        /// Line 60-70 of Table 6.2.1.
        /// </summary>
        public virtual double Nc(double Ns, double Alphac)
        {
            mReferenceList.AddReference(505, EPriority.Required);
            // Caps member capacity at section capacity, so an Alphac above 1 has no effect. Alphac
            // = 0.54 with Ns = 1000 yields 540.
            return Math.Min(Ns, Ns * Alphac);
        }

        /// <summary>
        /// Strength reduction(capacity) factor.
        /// </summary>
        public virtual double PhiNc(double Nc)
        {
            mReferenceList.AddReference(500, EPriority.Required);
            // Applies the compression capacity factor to Nc. PhiMiCompressionRoot expects this
            // result as its divisor for N.
            return PhiAxialCompression() * Nc;
        }

        /// <summary>
        /// Clause 6.3.3.
        /// </summary>
        public virtual double Alphac(double EpsilonFactor, double Lambda)
        {
            mReferenceList.AddReference(505, EPriority.Optional);
            // Uses the outputs of EpsilonFactor and Lambda. Traced for Lambda = 100: EpsilonFactor
            // = 1.019 and 90/(1.019*100) = 0.883, which squared is 0.780. Then 1 - 0.780 = 0.220,
            // its root is 0.469, and Alphac = 1.019*(1 - 0.469) = 0.541.
            return EpsilonFactor * (1 - Math.Sqrt(1 - (90 / (EpsilonFactor * Lambda)).Sqr()));
        }

        /// <summary>
        /// Clause 6.3.3.
        /// </summary>
        public virtual double Alphab(double kf, EShape Shape, double FlangeThickness, EResidualStressCategory ResidualStressCategory)
        {
            // Picks the member section constant from shape, residual stress category and flange
            // thickness. The kf equal to 1 branch (reference 218) and the kf below 1 branch
            // (reference 219) hold different tables, with IsEqual deciding the first test. Any kf
            // above 1 skips both branches and returns 1.
            if (kf.IsEqual(1))
            {
                mReferenceList.AddReference(218, EPriority.Informative);
                switch (Shape)
                {
                    case EShape.RectHollow:
                    case EShape.CirHollow:
                        switch (ResidualStressCategory)
                        {
                            case EResidualStressCategory.SR:
                            case EResidualStressCategory.HR:
                                // When kf is 1, stress-relieved and hot-rolled hollow sections get
                                // -1, cold-formed ones -0.5, and any other category 0.5.
                                return -1;
                            case EResidualStressCategory.CF:
                                return -0.5;
                            default:
                                return 0.5;
                        }
                    case EShape.I:
                        // FlangeThickness is compared with 40 in whatever length unit the caller
                        // uses. At exactly 40 the thinner-flange value 0 applies.
                        if (FlangeThickness.IsLessOrEqualThan(40))
                            return 0;
                        return 1;
                    case EShape.H:
                        // For H shapes with kf equal to 1, only the HR category depends on flange
                        // thickness; every other category returns 0.
                        switch (ResidualStressCategory)
                        {
                            case EResidualStressCategory.HR:
                                if (FlangeThickness.IsLessOrEqualThan(40))
                                    return 0.5;
                                return 1;
                            default:
                                return 0;
                        }
                    case EShape.T:
                        return 0;
                    default:
                        return 0.5;
                }
            }
            else if (kf.IsLessThan(1))
            {
                mReferenceList.AddReference(219, EPriority.Informative);
                switch (Shape)
                {
                    case EShape.RectHollow:
                    case EShape.CirHollow:
                        return -0.5;
                    case EShape.I:
                        if (FlangeThickness.IsLessOrEqualThan(40))
                            return 0;
                        return 1;
                    case EShape.T:
                        return 0;
                    case EShape.H:
                        if (FlangeThickness.IsLessOrEqualThan(40))
                            return 0.5;
                        return 1;
                    default:
                        return 1;
                }
            }
            return 1;
        }

        /// <summary>
        /// Clause 6.3.3.
        /// </summary>
        public virtual double Lambda(double Lambdan, double AlphaB)
        {
            mReferenceList.AddReference(505, EPriority.Informative);
            // Shifts the modified slenderness by AlphaB times a correction term. For Lambdan =
            // 100, X = 2100*86.5/(10000 - 1530 + 2050) = 17.27, so AlphaB = 0.5 gives 108.6, and
            // AlphaB = 0 returns Lambdan unchanged.
            double X = 2100 * (Lambdan - 13.5) / (Lambdan.Sqr() - 15.3 * Lambdan + 2050);
            return Lambdan + X * AlphaB;
        }

        /// <summary>
        /// Clause 6.3.3.
        /// </summary>
        public virtual double Lambdan(double leCompression, double r, double kf, double Fy)
        {
            mReferenceList.AddReference(505, EPriority.Optional);
            // Scales the geometric slenderness le/r by sqrt(kf*Fy/250 MPa). Fy must be a stress in
            // the Stress units so the root is dimensionless. For example, le = 3000, r = 50, kf =
            // 1 and Fy = 300 MPa give 60*1.095 = 65.7.
            return leCompression / r * Math.Sqrt(kf * Fy / (250 * Stress.MPa));
        }

        /// <summary>
        /// Clause 6.3.3.
        /// le = ke * L
        /// </summary>
        public virtual double leCompression(double ke, double SegmentLength)
        {
            mReferenceList.AddReference(504, EPriority.Optional);
            // Multiplies SegmentLength by the ke from ke(). The result is the le that Lambdan
            // divides by r.
            return ke * SegmentLength;
        }

        /// <summary>
        /// Clause 6.3.3. Figure 6.3.3(2).
        /// </summary>
        public virtual double ke(ECompressionRestraintArrangement CompressionRestraintsArrangement, EFrameType FrameType)
        {
            // Braced members get 0.7, 0.85 or 1 depending on end fixity, and sway members get 1.2
            // or 2.2. Any unrecognised frame type or arrangement returns 1.
            switch (FrameType)
            {
                case EFrameType.BracedMember:
                    switch (CompressionRestraintsArrangement)
                    {
                        case ECompressionRestraintArrangement.Fixed_Fixed:
                            return 0.7;
                        case ECompressionRestraintArrangement.Fixed_Pin:
                            return 0.85;
                        case ECompressionRestraintArrangement.Pin_Pin:
                            return 1;
                        default:
                            return 1;
                    }
                case EFrameType.SwayMember:
                    switch (CompressionRestraintsArrangement)
                    {
                        case ECompressionRestraintArrangement.Fixed_Fixed:
                            return 1.2;
                        case ECompressionRestraintArrangement.Fixed_Pin:
                            return 2.2;
                        case ECompressionRestraintArrangement.Pin_Pin:
                            // A sway member pinned at both ends still returns 2.2, but code 200 is
                            // first added to the static Warnings collection.
                            Warnings.Add(200);
                            return 2.2;
                        default:
                            return 1;
                    }
                default:
                    return 1;
            }
        }

        /// <summary>
        /// epsilon factor.
        /// Clause 6.3.3.
        /// </summary>
        public virtual double EpsilonFactor(double Lambda)
        {
            mReferenceList.AddReference(505, EPriority.Informative);
            // X is clamped at zero, so a slenderness below 13.5 adds nothing. For Lambda = 100, X
            // = 0.282 and (100/90)^2 = 1.235, giving (1.235 + 1 + 0.282)/2.469 = 1.019.
            double X = Math.Max(0, 0.00326 * (Lambda - 13.5));
            return (((Lambda / 90).Sqr() + 1 + X) / (2 * (Lambda / 90).Sqr()));
        }

        /// <summary>
        /// Clause 6.3.3., table 6.3.3(2)
        /// </summary>
        public virtual double LambdaVaryingCrossSection(double Ns, double Nom)
        {
            mReferenceList.AddReference(506, EPriority.Optional);
            // Derives a slenderness from the ratio of section capacity to elastic buckling load.
            // Ns/Nom = 0.25 gives 90*0.5 = 45, and Nom can come from Nom().
            return 90 * Math.Sqrt(Ns / Nom);
        }

        #endregion Axial Compression.

        #endregion Axial.

        #region Bending.

        #region Bending Strength.

        /// <summary>
        /// The definition of btf is outside the scope of table 5.2. 'Average section properties will be assumed'.
        /// </summary>
        public virtual double GetBetax(double df, double Icy, double Iy)
        {
            mReferenceList.AddReference(210, EPriority.Informative);
            // Icy/Iy = 0.5 gives 0, which makes MoUnEqualFlangesSection reduce to the equal-flange
            // form. With df = 500 and Icy/Iy = 0.75, the result is 0.8*500*0.5 = 200, in the unit
            // of df.
            return 0.8 * df * (2 * Icy / Iy - 1);
        }

        /// <summary>
        /// Clause 5.2. Equation(1)
        /// lambda*e,c=12,lambda*e,s=82
        /// Compact section.
        /// </summary>
        public virtual double ZeCompactSection(double S, double Z)
        {
            mReferenceList.AddReference(202, EPriority.Optional);
            // Compact sections take S, but no more than 1.5Z. S = 1200 and Z = 1000 return 1200.
            return Math.Min(S, 1.5 * Z);
        }

        /// <summary>
        /// Clause 5.2. Equation(2)
        /// 12 < lambda*e < 82
        /// Non-compact section.
        /// </summary>
        public virtual double ZeNonCompactSection(double Z, double Zc, double Lambdas, double Lambdasy, double Lambdasp)
        {
            mReferenceList.AddReference(203, EPriority.Optional);
            // Interpolates linearly from Zc at Lambdas = Lambdasp to Z at Lambdas = Lambdasy. For
            // Z = 1000, Zc = 1200, Lambdasp = 10, Lambdasy = 30 and Lambdas = 20, the step is
            // (10/20)*200 = 100, giving 1100.
            return Z + (Lambdasy - Lambdas) / (Lambdasy - Lambdasp) * (Zc - Z);
        }

        /// <summary>
        /// Clause 5.2. Equation(3)
        /// Slender section with uniform compression.
        /// </summary>
        public virtual double ZeSlenderSectionUniformCompression(double Z, double Lambdas, double Lambdasy)
        {
            mReferenceList.AddReference(204, EPriority.Optional);
            // Scales Z linearly by the yield limit over the slenderness, so Lambdas = 60 and
            // Lambdasy = 30 give Z/2.
            return Z * (Lambdasy / Lambdas);
        }

        /// <summary>
        /// Clause 5.2. Equation(3)
        /// Slender section with variable compression.
        /// </summary>
        public virtual double ZeSlenderSectionGradientCompression(double Z, double Lambdas, double Lambdasy)
        {
            mReferenceList.AddReference(204, EPriority.Optional);
            // Takes the same inputs as the uniform case but squares the ratio, so the same numbers
            // give Z/4.
            return Z * (Lambdasy / Lambdas).Sqr();
        }

        /// <summary>
        /// Clause 5.2. Equation (4)
        /// Effective section modulus of circular hollow sections for bending.
        /// </summary>
        public virtual double ZeSlenderCircularHollowSection(double Z, double Lambdas, double Lambdasy)
        {
            mReferenceList.AddReference(204, EPriority.Optional);
            // Keeps the smaller of two reductions. Lambdasy/Lambdas = 0.5 gives A = 0.707Z and B =
            // (2*0.5)^2 Z = Z, so 0.707Z is returned.
            double A = Z * Math.Sqrt(Lambdasy / Lambdas);
            double B = Z * (2 * Lambdasy / Lambdas).Sqr();
            return Math.Min(A, B);
        }

        #endregion Bending Strength.

        #region Full Lateral Restrained.

        /// <summary>
        /// Clause 5.2(b) Equation (5). Full lateral restraint length.
        /// </summary>
        public virtual double FullLateralRestraintLengthEqualFlangesSection(double Fy, double ry, double Betam)
        {
            mReferenceList.AddReference(221, EPriority.Optional);
            // ry = 50, Betam = -1 and Fy = 250 MPa give 50*30*1 = 1500. Moving Betam from -1 to 1
            // raises the middle factor from 30 to 130.
            return ry * (80 + 50 * Betam) * Math.Sqrt(250 * Stress.MPa / Fy);
        }

        /// <summary>
        /// Clause 5.2(b) Equation (6). Full lateral restraint length.
        /// </summary>
        public virtual double FullLateralRestraintLengthEqualFlangesChannel(double Fy, double ry, double Betam)
        {
            mReferenceList.AddReference(222, EPriority.Optional);
            // Has the same shape as the equal-flange formula with smaller coefficients. ry = 50,
            // Betam = -1 and Fy = 250 MPa give 50*20 = 1000.
            return ry * (60 + 40 * Betam) * Math.Sqrt(250 * Stress.MPa / Fy);
        }

        /// <summary>
        /// Clause 5.2(b) Equation (7). Full lateral restraint length.
        /// </summary>
        public virtual double FullLateralRestraintLengthUnEqualFlangesSection(double Fy, double ry, double Betam, double Iy, double Icy, double A, double df, double Zex)
        {
            mReferenceList.AddReference(223, EPriority.Optional);
            // C is the ratio Icy/Iy. The equal-flange length is multiplied by
            // sqrt(2*C*A*df/(2.5*Zex)), so Iy, Icy, A, df and Zex must use consistent units.
            double C = Icy / Iy;
            return ry * (80 + 50 * Betam) * Math.Sqrt(250 * Stress.MPa / Fy) * Math.Sqrt(2 * C * A * df / (2.5 * Zex));
        }


        /// <summary>
        /// Clause 5.2(b) Equation (8). Full lateral restraint length.
        /// </summary>
        public virtual double FullLateralRestraintLengthRectHollowSection(double Fy, double ry, double Betam, double bf, double bw)
        {
            mReferenceList.AddReference(224, EPriority.Optional);
            // Here the Fy ratio enters without a square root, and bf/bw scales the length
            // linearly.
            return ry * (1800 + 1500 * Betam) * (250 * Stress.MPa / Fy) * (bf / bw);
        }

        /// <summary>
        /// Clause 5.2(b) Equation (9). Full lateral restraint length.
        /// </summary>
        public virtual double FullLateralRestraintLengthAngleSection(double Fy, double t, double Betam, double b2, double b1)
        {
            mReferenceList.AddReference(225, EPriority.Optional);
            // Uses plate thickness t instead of ry, and sqrt(b2/b1) for the leg proportions.
            return t * (210 + 175 * Betam) * (250 * Stress.MPa / Fy) * Math.Sqrt(b2 / b1);
        }

        /// <summary>
        /// Betam or Cm in Clause 5.2(b). B
        /// Significant required for calculating reduction factors for full restrained relating to moment ratio. Equation(10) and (11).
        /// </summary>
        public virtual double BetamForRestraintLength(ETransverseLoad TransverseLoad, double M1, double M5)
        {
            mReferenceList.AddReference(205, EPriority.Optional);
            // Only magnitudes feed the ratio; the signs of M1 and M5 then decide whether the
            // result is positive or negative.
            double M1andM5Min = Math.Min(Math.Abs(M1), Math.Abs(M5));
            double M1andM5Max = Math.Max(Math.Abs(M1), Math.Abs(M5));
            switch (TransverseLoad)
            {
                case ETransverseLoad.WithTransverseLoad:
                    // Any transverse load returns -0.8 regardless of the end moments.
                    return -0.8;
                case ETransverseLoad.WithoutTransverseLoad:
                    if (M1andM5Max.IsZero())
                        return -1;
                    // Opposite-sign moments give a positive ratio: M1 = 100 with M5 = -50 returns
                    // 0.5, while 100 with 50 returns -0.5. If exactly one moment is zero,
                    // Math.Sign gives 0 against ±1 and the result is 0.
                    if (Math.Sign(M1) != Math.Sign(M5))
                        return M1andM5Min / M1andM5Max;
                    return -1 * (M1andM5Min / M1andM5Max);
                default:
                    return -1;
            }
        }

        #endregion Full Lateral Restrained.

        #region Lateral-Torsional Buckling.

        #region Imperfection.

        /// <summary>
        /// Clause 5.6.4.2.
        /// </summary>
        public virtual Double kt(ERestraintArrangement RestraintArrangement, double SegmentLength, double d1, double tf, double tw, int nw)
        {
            mReferenceList.AddReference(215, EPriority.Optional);
            switch (RestraintArrangement)
            {
                case ERestraintArrangement.FF:
                case ERestraintArrangement.FL:
                case ERestraintArrangement.LL:
                case ERestraintArrangement.FU:
                    return 1;
                case ERestraintArrangement.FP:
                case ERestraintArrangement.PU:
                case ERestraintArrangement.PL:
                    // For FP, PU and PL, take d1 = 500, SegmentLength = 5000, tf = 12, tw = 8 and
                    // nw = 1. Then (12/16)^3 = 0.422 and the result is 1 + 0.1*0.422 = 1.042. PP
                    // doubles the added term, giving 1.084.
                    return 1 + ((d1 / SegmentLength) * (Math.Pow(tf / (2 * tw), 3)) / nw);
                case ERestraintArrangement.PP:
                    return 1 + (2 * (d1 / SegmentLength) * (Math.Pow(tf / (2 * tw), 3)) / nw);
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Clause 5.6.4.2.
        /// </summary>
        public virtual double kl(ERestraintArrangement RestraintArrangement, ELoadLongitudinalPosition LoadLongitudinalPosition, ELoadHeightPosition LoadHeightPosition)
        {
            mReferenceList.AddReference(216, EPriority.Optional);
            // The two indices select a cell of Table_5_6_3_2. The column comes from load height (0
            // for shear centre, 1 for top flange). The row comes from the restraint group (0 or
            // 1), shifted by 2 for end-segment loads.
            int LoadHeightPositionLocation = -1;
            int RestraintArrangementLocation = -1;
            switch (LoadHeightPosition)
            {
                case ELoadHeightPosition.ShearCentre:
                    LoadHeightPositionLocation = 0;
                    break;
                case ELoadHeightPosition.TopFlange:
                    LoadHeightPositionLocation = 1;
                    break;
            }
            switch (RestraintArrangement)
            {
                case ERestraintArrangement.FF:
                case ERestraintArrangement.FL:
                case ERestraintArrangement.LL:
                case ERestraintArrangement.FP:
                case ERestraintArrangement.PL:
                case ERestraintArrangement.PP:
                    RestraintArrangementLocation = 0;
                    break;
                case ERestraintArrangement.FU:
                case ERestraintArrangement.PU:
                    RestraintArrangementLocation = 1;
                    break;
            }
            switch (LoadLongitudinalPosition)
            {
                case ELoadLongitudinalPosition.EndSegment:
                    // EndSegment moves rows 0 and 1 to rows 2 and 3. FU at the end segment with
                    // top-flange load reads row 3, column 1, which is 2. FF within the segment
                    // with top-flange load reads row 0, column 1, which is 1.4.
                    RestraintArrangementLocation = 2 + RestraintArrangementLocation;
                    break;
                case ELoadLongitudinalPosition.WithinSegment:
                    break;
            }
            return Table_5_6_3_2[RestraintArrangementLocation, LoadHeightPositionLocation];
        }

        /// <summary>
        /// Clause 5.6.4.2.
        /// </summary>
        public virtual double kr(ERestraintArrangement RestraintArrangement, EEndsWithLateralRotationRestraints EndsWithLateralRotationRestraints)
        {
            mReferenceList.AddReference(217, EPriority.Optional);
            // Only FF, FP and PP respond to lateral rotation restraints: none gives 1, one end
            // 0.85, both ends 0.7. Every other arrangement returns 1.
            switch (RestraintArrangement)
            {
                case ERestraintArrangement.FU:
                case ERestraintArrangement.PU:
                    return 1;
                case ERestraintArrangement.FF:
                case ERestraintArrangement.FP:
                case ERestraintArrangement.PP:
                    switch (EndsWithLateralRotationRestraints)
                    {
                        case EEndsWithLateralRotationRestraints.None:
                            return 1;
                        case EEndsWithLateralRotationRestraints.One:
                            return 0.85;
                        case EEndsWithLateralRotationRestraints.Both:
                            return 0.7;
                        default:
                            return 1;
                    }
                case ERestraintArrangement.FL:
                case ERestraintArrangement.LL:
                case ERestraintArrangement.PL:
                    return 1;
                default:
                    return 1;
            }
        }

        #endregion Imperfection.

        #region Moment Capacity Elastic Lateral Buckling Moment Mo.

        /// <summary>
        /// pi^2*E*Iy/le^2
        /// </summary>
        public virtual double GetElasticBucklingTerm(double E, double Iy, double leBending)
        {
            // This Euler-type term is shared by every Mo variant, with leBending normally taken
            // from the leBending method.
            return Math.PI.Sqr() * E * Iy / leBending.Sqr();
        }

        /// <summary>
        /// pi^2*E*Iw/le^2
        /// </summary>
        public virtual double GetWarpingBucklingTerm(double E, double Iw, double leBending)
        {
            return Math.PI.Sqr() * E * Iw / leBending.Sqr();
        }

        /// <summary>
        /// External compression flange.
        /// Clause 5.6.4.2. Equation(21)
        /// </summary>
        public virtual double MoEqualFlangesSection(double E, double G, double J, double Iy, double Iw, double leBending)
        {
            mReferenceList.AddReference(209, EPriority.Informative);
            // The public method records reference 209. The private helper holds the arithmetic so
            // that the angle and hollow variants can reuse it.
            return GetMoEqualFlanges(E, G, J, Iy, Iw, leBending);
        }

        /// <summary>
        /// Computes Mo = sqrt(Py*(GJ + Pw)) from the two buckling terms. The angle and hollow
        /// variants pass Iw = 0, which reduces this to sqrt(Py*GJ).
        /// </summary>
        private double GetMoEqualFlanges(double E, double G, double J, double Iy, double Iw, double leBending)
        {
            return Math.Sqrt(GetElasticBucklingTerm(E, Iy, leBending) * (G * J + GetWarpingBucklingTerm(E, Iw, leBending)));
        }

        /// <summary>
        /// External compression flange.
        /// Clause 5.6.4.2. Equation(22)
        /// </summary>
        public virtual double MoUnEqualFlangesSection(double E, double G, double J, double Iy, double Iw, double df, double Icy, double leBending)
        {
            mReferenceList.AddReference(211, EPriority.Informative);
            double Term1 = GetElasticBucklingTerm(E, Iy, leBending);
            double Term2 = GetWarpingBucklingTerm(E, Iw, leBending);
            double betax = GetBetax(df, Icy, Iy);
            // With betax = 0 the expression collapses to sqrt(Term1)*sqrt(GJ + Term2), the
            // equal-flange result. A positive betax raises Mo and a negative one lowers it.
            return Math.Sqrt(Term1) * (Math.Sqrt(G * J + Term2 + (betax / 2).Sqr() * Term1) + betax / 2 * Math.Sqrt(Term1));
        }

        /// <summary>
        /// Clause 5.6.4.2. Equation(23)
        /// </summary>
        public virtual double MoAngleSection(double E, double G, double J, double Iy, double leBending)
        {
            mReferenceList.AddReference(209, EPriority.Informative);
            // Passes Iw = 0, so no warping term contributes.
            return GetMoEqualFlanges(E, G, J, Iy, 0, leBending);
        }

        /// <summary>
        /// Clause 5.6.4.2. Equation(24)
        /// </summary>
        public virtual double MoHollowSection(double E, double G, double J, double Iy, double leBending)
        {
            mReferenceList.AddReference(209, EPriority.Informative);
            // Passes Iw = 0, as the angle variant does, so only the St Venant term GJ remains.
            return GetMoEqualFlanges(E, G, J, Iy, 0, leBending);
        }

        #endregion Moment Capacity Elastic Lateral Buckling Moment Mo.



        #region Section capacity or nominal moment capacity.

        /// <summary>
        /// Clause 5.1.
        /// Strength reduction factor * Nominal section moment capacity .
        /// </summary>
        public virtual double PhiMs(double Ms)
        {
            mReferenceList.AddReference(200, EPriority.Required);
            // Applies PhiBending to the nominal section capacity from Ms().
            return PhiBending() * Ms;
        }

        /// <summary>
        /// Clause 5.1 Equation(5.1.1)
        /// Nominal section moment capacity .
        /// </summary>
        public virtual double Ms(double Fy, double Ze)
        {
            mReferenceList.AddReference(201, EPriority.Required);
            // Ze comes from whichever Ze* method matches the section class, and the product is in
            // the units of Fy times Ze.
            return Fy * Ze;
        }

        #endregion Section capacity or nominal moment capacity.

        #region Nominal member moment capacity.

        /// <summary>
        /// Clause 5.6.4.2 Equation(19).
        /// Nominal member moment capacity.
        /// </summary>
        public virtual double Mb(double Ms, double Alpham, double Alphas)
        {
            mReferenceList.AddReference(206, EPriority.Required);
            // Member capacity never exceeds section capacity. Alpham = 1.75 with Alphas = 0.5
            // gives 0.875Ms, while Alpham = 2.5 with Alphas = 0.6 gives 1.5Ms, which is capped to
            // Ms.
            return Math.Min(Ms, Ms * Alpham * Alphas);
        }

        /// <summary>
        /// Clause 5.1 Strength reduction factor * Nominal member moment capacity .
        /// Clause 5.1 Table 3.4
        /// </summary>
        public virtual double PhiMb(double Mb)
        {
            mReferenceList.AddReference(200, EPriority.Required);
            return PhiBending() * Mb;
        }

        /// <summary>
        /// Clause 5.6.4.2.
        /// Effective length for restrained members under moment.
        /// </summary>
        public virtual double leBending(double SegmentLength, double kt, double kl, double kr)
        {
            mReferenceList.AddReference(214, EPriority.Informative);
            // Multiplies the segment length by the factors from kt, kl and kr. For example,
            // 1.042*1.4*0.85*5000 = 6200.
            return kt * kl * kr * SegmentLength;
        }

        /// <summary>
        /// Clause 5.6.4.2. Equation(20), (25), row 1 of table 5.6.4.2.
        /// Constant moment factor, both ends of laterally unrestrained segments are restrained.
        /// M2, M3 and M4 need to be absolute values.
        /// </summary>
        public virtual double AlphamBothEndsRestrained(double Mm, double M2, double M3, double M4)
        {
            mReferenceList.AddReference(207, EPriority.Informative);
            // The value 2.5 is both the upper bound and the result kept when M2, M3 and M4 are all
            // zero, so there is no division by zero. Mm = 100 with M2 = M3 = M4 = 100 gives
            // 170/sqrt(30000) = 0.98.
            double AlphaM = 2.5;
            double X = (M2).Sqr() + (M3).Sqr() + (M4).Sqr();
            if (X > 0)
                AlphaM = Math.Min(AlphaM, 1.7 * Math.Abs(Mm) / Math.Sqrt(X));
            return AlphaM;
        }

        /// <summary>
        /// Clause 5.6.4.2.
        /// Constant moment factor for 4 specified cases of cantilevers and overhangs.
        /// M2, M3 and M4 need to be absolute values.
        /// </summary>
        public virtual double AlphamOneEndUnRestrained(double M2, double M3, double M4)
        {
            mReferenceList.AddReference(213, EPriority.Informative);
            // Equal M2, M3 and M4 give 0.25. M3 equal to twice one neighbour and two-thirds of the
            // other, such as M2 = 1, M3 = 2 and M4 = 3, gives 1.25. Anything else keeps 2.25, with
            // each match decided by IsEqual.
            double Alpham = 2.25;
            if (M2.IsEqual(M3) && M3.IsEqual(M4))
                Alpham = 0.25;
            else if ((M3.IsEqual(2 * M2) && M3.IsEqual(2 * M4 / 3)) || (M3.IsEqual(2 * M4) && M3.IsEqual(2 * M2 / 3)))
                Alpham = 1.25;

            return Alpham;
        }

        /// <summary>
        /// Clause 5.6.4.2. Equation(26)
        /// Moment modification factor for non-uniform bending.
        /// </summary>
        public virtual double Alphas(double Ms, double Mo)
        {
            mReferenceList.AddReference(208, EPriority.Optional);
            // Depends only on Ms/Mo. A ratio of 1 gives 0.6*(2 - 1) = 0.6, a ratio of 2 gives
            // 0.6*(2.646 - 2) = 0.39, and a ratio near 0 approaches 0.6*sqrt(3) = 1.04.
            return 0.6 * (Math.Sqrt((Ms / Mo).Sqr() + 3) - Ms / Mo);
        }

        /// <summary>
        /// Clause 5.6.4.2. Equation(27)
        /// Moment modification factor for slender segment.
        /// </summary>
        public virtual double Alphast(double Afm, double Afc, double dm, double dc)
        {
            mReferenceList.AddReference(207, EPriority.Optional);
            // AlphaM is fixed at 0.5, so the result is 1 - 0.6*(1 - RatioA). Equal flange areas
            // and depths make RatioA 1 and the factor 1.
            double AlphaM = 0.5;
            double RatioA = Afm / Afc * (0.6 + 0.4 * dm / dc);
            return 1 - 1.2 * AlphaM * (1 - RatioA);
        }

        /// <summary>
        /// Clause 5.6.4.2. Equation. 4.6.5.
        /// nominal lateral torsional buckling moment for tapered members.
        /// </summary>
        public virtual double MoTapered(double Mo, double Alphast)
        {
            mReferenceList.AddReference(220, EPriority.Optional);
            // Scales Mo by the Alphast result. The product is a reduced Mo, which callers may pass
            // on to Alphas.
            return Mo * Alphast;
        }

        #endregion Nominal member moment capacity.

        #region Beta-m, or Cm.

        /// <summary>
        /// Clause 5.3.4.5.
        /// </summary>
        /// <param name="DeltaCt">Warping constant differences of cross sections between ends.</param>
        public virtual Double Betam(ETransverseLoad TransverseLoad, double M1, double M5, double? DeltaCt, double? DeltaCw)
        {
            mReferenceList.AddReference(600, EPriority.Optional);
            // Magnitudes and signs are handled as in BetamForRestraintLength: opposite signs give
            // a positive ratio, same signs a negative one.
            double M1andM5Max = Math.Max(Math.Abs(M1), Math.Abs(M5));
            double M1andM5Min = Math.Min(Math.Abs(M1), Math.Abs(M5));
            switch (TransverseLoad)
            {
                case ETransverseLoad.WithTransverseLoad:
                    // With a transverse load, both deltas present and a nonzero DeltaCw, the value
                    // 1 - 2*DeltaCt/DeltaCw is clamped to [-1, 1], so a ratio of 0.25 gives 0.5. A
                    // missing value or a zero DeltaCw falls back to -1.
                    if (DeltaCt.HasValue && DeltaCw.HasValue && (!DeltaCw.Value.IsZero()))
                        return Math.Max(-1, Math.Min(1, 1 - 2 * DeltaCt.Value / DeltaCw.Value));
                    return -1;
                case ETransverseLoad.WithoutTransverseLoad:
                    // Both end moments zero return -1 before the ratio is formed, which avoids
                    // 0/0.
                    if (M1.IsZero() && M5.IsZero())
                        return -1;
                    if (Math.Sign(M1) != Math.Sign(M5))
                        return M1andM5Min / M1andM5Max;
                    return -1 * (M1andM5Min / M1andM5Max);
                default:
                    return -1;
            }
        }

        #endregion Beta-m, or Cm.

        #region Moment Amplifications.

        /// <summary>
        /// cm in Clause 6.1.2.
        /// </summary>
        public virtual double cm(double Betam)
        {
            mReferenceList.AddReference(600, EPriority.Required);
            // Betam = -1 gives 1, Betam = 0 gives 0.6, and Betam = 1 gives 0.2. The Min holds the
            // result at 1 for any Betam below -1.
            return Math.Min(0.6 - 0.4 * Betam, 1);
        }

        /// <summary>
        /// Nom in Clause 6.1.2.
        /// </summary>
        public virtual double Nom(double E, double I, double ke, double Length)
        {
            mReferenceList.AddReference(602, EPriority.Required);
            // Computes the elastic buckling load over the effective length ke*Length, where ke can
            // come from ke().
            return Math.PI.Sqr() * E * I / (ke * Length).Sqr();
        }

        /// <summary>
        /// deltab in Clause 6.1.2.
        /// </summary>
        public virtual double Deltab(double cm, double NCompression, double Nomb)
        {
            mReferenceList.AddReference(600, EPriority.Required);
            // No axial compression means no amplification. Otherwise cm = 1, |N| = 500 and Nomb =
            // 1000 give 2, while cm = 0.6 and |N| = 200 give 0.75, which the Max raises to 1.
            if (NCompression.IsZero())
                return 1;
            return Math.Max(1, cm / (1 - Math.Abs(NCompression) / Nomb));
        }

        /// <summary>
        /// deltas in Clause 6.1.3.2.
        /// </summary>
        public virtual double DeltasRectangularFrames(double Deltas, double hs, double sumNdesign, double sumVdesign, double NCompression)
        {
            // Returns 1 for zero axial load or a zero divisor. Deltas = 10, hs = 3000, sumNdesign
            // = 3000 and sumVdesign = 100 give |10/3000*30| = 0.1 and 1/0.9 = 1.11.
            if (NCompression.IsZero() || sumVdesign.IsZero() || hs.IsZero())
                return 1;
            return Math.Max(1, 1 / (1 - Math.Abs(Deltas / hs * sumNdesign / sumVdesign)));
        }

        /// <summary>
        /// deltas in Clause 6.1.3.3.
        /// </summary>
        public virtual double DeltasNonRectangularFrames(double Lambdac, double NCompression)
        {
            // Lambdac = 5 gives 1/(1 - 0.2) = 1.25. A zero Lambdac or zero N returns 1.
            if (NCompression.IsZero() || Lambdac.IsZero())
                return 1;
            return Math.Max(1, 1 / (1 - 1 / Lambdac));
        }

        /// <summary>
        /// deltab*M or amplified moment in Clause 6.1.2.
        /// </summary>
        public virtual double AmplifiedMomentBracedMember(double Deltab, double Moment)
        {
            mReferenceList.AddReference(600, EPriority.Required);
            return Deltab * Moment;
        }

        /// <summary>
        /// max(deltab, deltas)*M or amplified moment in Clause 6.1.3.2 and 6.1.3.3.
        /// </summary>
        public virtual double AmplifiedMomentSwayMember(double Deltab, double Deltas, double Moment)
        {
            mReferenceList.AddReference(601, EPriority.Required);
            // The larger of the braced and sway factors governs, so a braced factor of 1.3 beats a
            // sway factor of 1.11.
            return Math.Max(Deltab, Deltas) * Moment;
        }

        #endregion Moment Amplifications.

        #endregion Bending Strength.

        #region Combined forces.
        #region Combined force - Major axis in-plane bending moment Mx

        /// <summary>
        /// Gives the reduced in-plane section capacity about x. It returns null when |N| exceeds
        /// PhiNs, before any reference is recorded. N = 300, PhiNs = 1000 and Msx = 200 give
        /// 0.9*200*0.7 = 126, and a zero N returns 0.9*Msx.
        /// </summary>
        public virtual double? PhiMrx(double Msx, double N, double PhiNs)
        {
            if (Math.Abs(N).IsGreaterThan(PhiNs))
                return null;
            mReferenceList.AddReference(700, EPriority.Required);
            if ((!N.IsZero()) && (!PhiNs.IsZero()))
                return PhiCombined() * Msx * (1 - Math.Abs(N) / PhiNs);
            return PhiCombined() * Msx;
        }

        /// <summary>
        /// Clause 8.3.3.
        /// </summary>
        public virtual double? PhiMrxCompactEqualFlangesAndRectHollowSection(double Msx, double N, double PhiNs, double kf, double Lambda, double Lambdaey)
        {
            // Applies the same null rule as PhiMrx, then branches on kf. A kf equal to 1 uses
            // reference 701, below 1 uses 702, and above 1 falls through to PhiMrx.
            if (Math.Abs(N).IsGreaterThan(PhiNs))
                return null;
            if (kf.IsEqual(1))
            {
                mReferenceList.AddReference(701, EPriority.Required);
                // Takes 1.18 times the linear reduction, capped at Msx. |N|/PhiNs = 0.3 gives
                // 0.826Msx, while 0.1 gives 1.062Msx, which is capped at Msx.
                return PhiCombined() * Math.Min(Msx, 1.18 * Msx * (1 - Math.Abs(N) / PhiNs));
            }
            if (kf < 1)
            {
                mReferenceList.AddReference(702, EPriority.Required);
                // The 1.18 bonus is interpolated by slenderness: Lambda = Lambdaey gives 1.18, and
                // Lambda = 82 gives 1.
                return PhiCombined() * Math.Min(Msx, Msx * (1 - Math.Abs(N) / PhiNs) * (1 + 0.18 * (82 - Lambda) / (82 - Lambdaey)));
            }
            return PhiMrx(Msx, N, PhiNs);//kf > 1.
        }

        #endregion

        #region Combined force - Minor axis in-plane bending moment My.

        /// <summary>
        /// Clause 8.2.3. in-plane my capacity.
        /// </summary>
        public virtual double? PhiMry(double Msy, double N, double PhiNs)
        {
            // Mirrors PhiMrx for the y axis, with reference 703.
            if (Math.Abs(N).IsGreaterThan(PhiNs))
                return null;
            mReferenceList.AddReference(703, EPriority.Required);
            if ((!N.IsZero()) && (!PhiNs.IsZero()))
                return PhiCombined() * Msy * (1 - Math.Abs(N) / PhiNs);
            return PhiCombined() * Msy;
        }

        /// <summary>
        /// Clause 8.3.3., (a)
        /// PhiMry for circular solid section, equal flanges symmetric I or H section, and equal flanged T-section.
        /// </summary>
        public virtual double? PhiMryCompactEqualFlangesSection(double Msy, double N, double PhiNs)
        {
            if (Math.Abs(N).IsGreaterThan(PhiNs))
                return null;
            {
                mReferenceList.AddReference(704, EPriority.Required);
                // The axial ratio is squared, so the sign of N does not matter. N/PhiNs = 0.5
                // gives 1.19*0.75 = 0.89Msy, which is below the Msy cap.
                if ((!N.IsZero()) && (!PhiNs.IsZero()))
                    return PhiCombined() * Math.Min(Msy, 1.19 * Msy * (1 - (N / PhiNs).Sqr()));
                return PhiCombined() * Msy;
            }
        }

        /// <summary>
        /// Clause 8.3.3., (a)
        /// PhiMry for compact hollow section, PhiMry for underem ,compact and designed as hollow section at when Ap/Ag < 0.15.
        /// Rectanglar,square hollow section.
        /// </summary>        
        public virtual double? PhiMryCompactRectangularHollowSection(double Msy, double N, double PhiNs)
        {
            if (Math.Abs(N).IsGreaterThan(PhiNs))
                return null;
            mReferenceList.AddReference(705, EPriority.Required);
            // Uses the same 1.18 linear form as the compact x-axis case with kf equal to 1,
            // recorded as reference 705.
            if ((!N.IsZero()) && (!PhiNs.IsZero()))
                return PhiCombined() * Math.Min(Msy, 1.18 * Msy * (1 - Math.Abs(N) / PhiNs));
            return PhiCombined() * Msy;
        }


        #endregion

        #region Interaction

        /// <summary>
        /// Interaction suits for both compression and tension members.
        /// </summary>       
        public virtual double BiaxialBendingSection(double N, double PhiNs, double Mx, double PhiMsx, double My, double PhiMsy)
        {
            // Sums three demand-to-capacity ratios. N = 200, PhiNs = 1000, Mx = 50, PhiMsx = 100,
            // My = 10 and PhiMsy = 50 give 0.2 + 0.5 + 0.2 = 0.9. A zero N drops the axial term.
            mReferenceList.AddReference(707, EPriority.Required);
            if ((!N.IsZero()) && (!PhiNs.IsZero()))
                return Math.Abs(N) / PhiNs + Math.Abs(Mx) / PhiMsx + Math.Abs(My) / PhiMsy;
            return Math.Abs(Mx) / PhiMsx + Math.Abs(My) / PhiMsy;
        }

        /// <summary>
        /// Clause 8.3.7.
        /// </summary>       
        public virtual double BiaxialBendingCompactEqualFlangesAndRectHollowSection(double Mx, double PhiMrx, double My, double PhiMry, double gamma)
        {
            mReferenceList.AddReference(708, EPriority.Required);
            // The exponent comes from Gamma(). Ratios of 0.6 and 0.5 with gamma = 1.7 give 0.42 +
            // 0.31 = 0.73.
            return Math.Pow(Math.Abs(Mx) / PhiMrx, gamma) + Math.Pow(Math.Abs(My) / PhiMry, gamma);
        }

        /// <summary>
        /// Clause 8.3.7., Equation (8.3.7) and (8.3.8).
        /// </summary>
        public virtual double Gamma(double N, double PhiNs)
        {
            mReferenceList.AddReference(706, EPriority.Informative);
            // |N|/PhiNs = 0.3 gives 1.7; from 0.6 upward the result stays at 2.
            return Math.Min(2, 1.4 + Math.Abs(N) / PhiNs);
        }

        #endregion

        #region Member capacity

        #region Member compression capacity

        /// <summary>
        /// The method is static, so it adds warning 400 to the static Warnings rather than using
        /// mReferenceList. A negative 1 - |N|/PhiNc gives null, while exactly equal loads give 0.
        /// </summary>
        private static Double? PhiMiCompressionRoot(double N, double PhiNc)
        {
            double Root = 1 - Math.Abs(N) / PhiNc;
            if (Root < 0)
            {
                Warnings.Add(400);
                return null;
            }
            return Root;
        }

        /// <summary>
        /// PhiMcx.
        /// </summary>
        private static Double? PhiMoxRoot(double N, double PhiNcy)
        {
            // Same as PhiMiCompressionRoot but measured against PhiNcy; PhiMoxCompression uses it.
            double Root = 1 - Math.Abs(N) / PhiNcy;
            if (Root < 0)
            {
                Warnings.Add(400);
                return null;
            }
            return Root;
        }

        /// <summary>
        /// PhiMcx.
        /// </summary>
        private static Double? PhiMoxRootEqualFlanges(double N, double PhiNcy, double PhiNoz)
        {
            double A = 1 - Math.Abs(N) / PhiNcy;
            double B = 1 - Math.Abs(N) / PhiNoz;
            // Multiplies the two reductions. The result is null, with warning 400, only when the
            // product is negative, which happens when exactly one factor is negative.
            double Root = A * B;
            if (Root < 0)
            {
                Warnings.Add(400);
                return null;
            }
            return Root;
        }

        /// <summary>
        /// PhiMic.
        /// </summary>
        public virtual double? PhiMiCompression(double Ms, double N, double PhiNc)
        {
            // Null propagates from the root helper, and the reference is recorded only once the
            // root is valid. Ms = 200, N = 300 and PhiNc = 1000 give 0.9*200*0.7 = 126.
            double? Root = PhiMiCompressionRoot(N, PhiNc);
            if (Root.HasValue == false)
                return null;
            mReferenceList.AddReference(709, EPriority.Required);
            return PhiCombined() * Ms * Root.Value;
        }

        /// <summary>
        /// Clause 8.4.2., (b)
        /// </summary>
        public virtual double? PhiMiCompressionCompactEqualFlangesAndRectHollowSection(double Ms, double N, double PhiNc, double Betam)
        {
            double? Root = PhiMiCompressionRoot(N, PhiNc);
            if (Root.HasValue == false)
                return null;
            mReferenceList.AddReference(709, EPriority.Required);
            // Blends a linear and a square-root reduction with weight ((1 + Betam)/2)^3. Betam =
            // -1 gives weight 0 and the plain (1 - n) form. Betam = 1 gives 1.18*sqrt(1 - n), so n
            // = 0.36 returns 0.9*Ms*0.944, with no cap at Ms applied.
            return PhiCombined() * Ms * ((1 - Math.Pow((1 + Betam) / 2, 3)) * Root.Value + 1.18 * Math.Pow((1 + Betam) / 2, 3) * Math.Sqrt(Root.Value));
        }

        /// <summary>
        /// PhiMcx.
        /// </summary>
        public virtual double? PhiMoxCompression(double Mbx, double N, double PhiNcy)
        {
            double? Root = PhiMoxRoot(N, PhiNcy);
            if (Root.HasValue == false)
                return null;
            mReferenceList.AddReference(710, EPriority.Required);
            // Uses Mbx, the member capacity, instead of the section capacity, under the same null
            // rule.
            return PhiCombined() * Mbx * Root.Value;
        }

        /// <summary>
        /// Clause 8.4.2., (c)
        /// PhiMcx.
        /// </summary>
        public virtual double? PhiMoxCompressionCompactEqualFlanges(double Mbxo, double N, double PhiNcy, double Alphabc, double PhiNoz)
        {
            double? Root = PhiMoxRootEqualFlanges(N, PhiNcy, PhiNoz);
            if (Root.HasValue == false)
                return null;
            mReferenceList.AddReference(710, EPriority.Required);
            // Takes the square root of the product of the two reductions, scaled by the result of
            // Alphabc().
            return PhiCombined() * Alphabc * Mbxo * Math.Sqrt(Root.Value);
        }

        /// <summary>
        /// Clause 8.4.2. (c).
        /// </summary>
        public virtual double Alphabc(double Betam, double N, double PhiNcy)
        {
            mReferenceList.AddReference(710, EPriority.Informative);
            // Signed N enters here rather than its absolute value. Betam = -1 gives 1/1 = 1, and
            // Betam = 1 with N = 0 gives 1/0.4 = 2.5.
            return 1 / ((1 - Betam) / 2 + Math.Pow((1 + Betam) / 2, 3) * (0.4 - 0.23 * N / PhiNcy));
        }

        /// <summary>
        /// Clause 8.4.2. (c)
        /// Phi*No*z for equal flanges I or H section.
        /// </summary>
        public virtual double PhiNoz(double G, double J, double E, double Ix, double Iy, double Iw, double A, double lz)
        {
            mReferenceList.AddReference(710, EPriority.Informative);
            // Divides GJ plus the warping term over lz by (Ix + Iy)/A, then applies
            // PhiAxialCompression.
            return PhiAxialCompression() * (G * J + Math.PI.Sqr() * E * Iw / lz.Sqr()) / ((Ix + Iy) / A);
        }

        #endregion

        #region Member tension capacity.

        /// <summary>
        /// PhiMtx.
        /// </summary>
        public virtual double PhiMoxTension(double Mbx, double N, double PhiNt)
        {
            mReferenceList.AddReference(711, EPriority.Required);
            // Tension increases the capacity: |N|/PhiNt = 0.2 gives 0.9*1.2*Mbx, with no upper
            // cap. The sign of N is dropped by Abs.
            return PhiCombined() * Mbx * (1 + Math.Abs(N) / PhiNt);
        }

        #endregion

        #region Biaxial bending capacity

        /// <summary>
        /// Biaxial bending capacity for member under compression.
        /// </summary>
        /// <returns>Capacity usage percentage. Less than 1 is safe.</returns>
        public virtual double BiaxialBendigMemberCompression(double Mx, double PhiMcx, double My, double PhiMiy)
        {
            mReferenceList.AddReference(712, EPriority.Required);
            // Uses a fixed exponent of 1.4 instead of Gamma(). Ratios of 0.6 and 0.5 give 0.49 +
            // 0.38 = 0.87.
            return Math.Pow(Math.Abs(Mx) / PhiMcx, 1.4) + Math.Pow(Math.Abs(My) / PhiMiy, 1.4);
        }

        /// <summary>
        /// Biaxial bending capacity for member under tension.
        /// </summary>
        /// <returns>Capacity usage percentage. Less than 1 is safe.</returns>
        public virtual double BiaxialBendigMemberTension(double Mx, double PhiMtx, double My, double PhiMry)
        {
            mReferenceList.AddReference(712, EPriority.Required);
            // Has the same form as the compression case, with PhiMtx from PhiMoxTension and PhiMry
            // in place of PhiMiy.
            return Math.Pow(Math.Abs(Mx) / PhiMtx, 1.4) + Math.Pow(Math.Abs(My) / PhiMry, 1.4);
        }

        #endregion

        #endregion

        #endregion Combined forces.

        #endregion Bending.


        #region Shear.

        #region Shear Strength

        /// <summary>
        /// Clause 5.11.2
        /// </summary>
        /// <param name="ShearArea">Design area of the full cross section under consideration.</param>
        /// <param name="Fy">Yield strength of the material.</param>
        /// <returns>Design shear stength.</returns>
        public virtual double Vw(double Fy, double ShearArea)
        {
            mReferenceList.AddReference(303, EPriority.Required);
            // ShearBucklingStiffenedWebCheck calls this with tw*dp as the shear area.
            return 0.6 * Fy * ShearArea;
        }

        /// <summary>
        /// Clause 5.11.2
        /// </summary>
        /// <returns>Design shear stength.</returns>
        public virtual double VwCirculaHollowSection(double Fy, double r, double t)
        {
            mReferenceList.AddReference(303, EPriority.Required);
            // Computes the annulus area from outer radius r and wall t. For example, r = 100 and t
            // = 5 give pi*(10000 - 9025) = 3063, which is then multiplied by 0.36*Fy.
            double ShearArea = Math.PI * (r.Sqr() - (r - t).Sqr());
            return 0.36 * Fy * ShearArea;
        }

        /// <summary>
        /// Clause 5.11.3
        /// </summary>
        public virtual double PanelSlenderness(double Fy, double Length, double Width)
        {
            mReferenceList.AddReference(301, EPriority.Required);
            // dp = 1000, tw = 8 and Fy = 250 MPa give 125.
            return Length / Width * Math.Sqrt(Fy / (250 * Stress.MPa));
        }

        /// <summary>
        /// Web panel slenderness limit.
        /// </summary>
        public virtual double WebPanelSlendernessLimit()
        {
            // GetAlphaVUnstiffenedWeb and ShearBucklingStiffenedWebCheck both divide this limit by
            // PanelSlenderness. Because the method is virtual, a subclass can change both at once.
            return 82;
        }

        /// <summary>
        /// Factor for the spacing s of the web stiffeners relative to the panel depth dp.
        /// </summary>
        private double GetStiffenerSpacingFactor(double dp, double s)
        {
            double Factor = 1;
            // The tests run from widest to narrowest spacing, so the second overrides the first.
            // An s/dp of 3 or more keeps 1, s/dp = 2 gives 0.75/4 + 1 = 1.19, and s/dp = 0.5 gives
            // 1/0.25 + 0.75 = 4.75. MathEx.ZERO is added to each threshold.
            if (s / dp < 3 + MathEx.ZERO)
                Factor = 0.75 / (s / dp).Sqr() + 1;
            if (s / dp < 1 + MathEx.ZERO)
                Factor = 1 / (s / dp).Sqr() + 0.75;
            return Math.Max(1, Factor);
        }

        /// <summary>
        /// Computes (82/slenderness)^2, so a slenderness of 125 gives 0.43. Below 82 the value
        /// exceeds 1, and the Vb methods and AlphaVStiffenedWeb cap it.
        /// </summary>
        private double GetAlphaVUnstiffenedWeb(double Fy, double dp, double tw)
        {
            return (WebPanelSlendernessLimit() / PanelSlenderness(Fy, dp, tw)).Sqr();
        }

        /// <summary>
        /// Clause 5.11.4.4
        /// </summary>
        public virtual double AlphaVUnstiffenedWeb(double Fy, double dp, double tw)
        {
            mReferenceList.AddReference(304, EPriority.Informative);
            return GetAlphaVUnstiffenedWeb(Fy, dp, tw);
        }

        /// <summary>
        /// Clause 5.11.4.3
        /// </summary>
        public virtual double AlphaVStiffenedWeb(double Fy, double dp, double tw, double s)
        {
            mReferenceList.AddReference(305, EPriority.Informative);
            // The spacing factor raises the unstiffened value, which is then capped at 1:
            // 0.43*1.19 = 0.51.
            return Math.Min(1, GetAlphaVUnstiffenedWeb(Fy, dp, tw) * GetStiffenerSpacingFactor(dp, s));
        }

        /// <summary>
        /// Stiffener arrangement factor.
        /// </summary>
        public virtual double AlphaD(double dp, double s, double AlphaVUnstiffenedWeb)
        {
            mReferenceList.AddReference(309, EPriority.Informative);
            // With AlphaVUnstiffenedWeb = 0.43 and s/dp = 2, the result is 1 +
            // 0.57/(1.15*0.43*2.236) = 1.52. An input of 1 gives exactly 1.
            return 1 + (1 - AlphaVUnstiffenedWeb) / (1.15 * AlphaVUnstiffenedWeb * Math.Sqrt(1 + (s / dp).Sqr()));
        }

        /// <summary>
        /// Effective flange outstand width.
        /// </summary>
        public virtual double Bfo(double tf, double Fy, double? DistanceMidPlaneWebToNearerEdgeFlange = null, double? ClearDistanceBetwenWebs = null)
        {
            // The limit is 12tf/sqrt(Fy/250 MPa), so tf = 10 and Fy = 250 MPa give 120. A null
            // outstand becomes 0 and makes the result 0. A null clear distance becomes
            // MathEx.INFINITE and drops out of the Min.
            double Limit = 12 * tf / Math.Sqrt(Fy / (250 * Stress.MPa));
            double Outstand = DistanceMidPlaneWebToNearerEdgeFlange ?? 0;
            return Math.Min(Limit, Math.Min(Outstand, ClearDistanceBetwenWebs ?? MathEx.INFINITE));
        }

        /// <summary>
        /// Flange restraint factor.
        /// </summary>
        public virtual double AlphaFb(double d1, double tw, double tf, double bfo)
        {
            mReferenceList.AddReference(307, EPriority.Informative);
            // bfo = 0 gives 1.6 - 0.6 = 1.0, and growing bfo*tf^2 pushes the factor toward 1.6.
            // The bfo can come from Bfo().
            return 1.6 - 0.6 / Math.Sqrt(1 + 40 * bfo * tf.Sqr() / d1.Sqr() / tw);
        }

        /// <summary>
        /// Flange restraint factor.
        /// </summary>
        public virtual double AlphaFa()
        {
            mReferenceList.AddReference(306, EPriority.Informative);
            // Returns the constant 1 after recording reference 306.
            return 1;
        }

        /// <summary>
        /// phiVw * ((82/(dp/tw))^2), where slenderness lambdavw = (dp/tw) * sqrt(fy/250).
        /// </summary>
        public virtual double ShearBucklingStiffenedWebCheck(double Fy, double dp, double tw)
        {
            // Multiplies the capacity-factored yield shear by the uncapped buckling ratio. It
            // computes this directly rather than through VbUnstiffenedWeb, and records no
            // reference.
            return PhiShear() * Vw(Fy, tw * dp) * Math.Pow(WebPanelSlendernessLimit() / PanelSlenderness(Fy, dp, tw), 2);
        }

        /// <summary>
        /// Clause 5.11.4.3
        /// </summary>
        public virtual double VbStiffenedWeb(double AlphaVStiffenedWeb, double AlphaD, double AlphaF, double Vw)
        {
            mReferenceList.AddReference(305, EPriority.Required);
            // The product of the three factors is capped at 1 before scaling Vw, so the result
            // never exceeds Vw.
            double Alpha = Math.Min(1, AlphaVStiffenedWeb * AlphaD * AlphaF);
            return Alpha * Vw;
        }

        /// <summary>
        /// Clause 5.11.4.4
        /// </summary>
        public virtual double VbUnstiffenedWeb(double AlphaVUnstiffenedWeb, double Vw)
        {
            mReferenceList.AddReference(304, EPriority.Required);
            // Applies the same cap at 1 to the single factor.
            return Math.Min(1, AlphaVUnstiffenedWeb) * Vw;
        }

        public virtual double GetNonUniformShearStressDistributionFactor(double StressFactor)
        {
            mReferenceList.AddReference(302, EPriority.Informative);
            // StressFactor = 1.1 gives 1.0 and 1.5 gives 0.83; larger factors shrink the result
            // further.
            return 2 / (0.9 + StressFactor);
        }

        /// <summary>
        /// Clause 5.2 and 5.11.2
        /// </summary>
        /// <param name="Vv">Selected design shear capacity.</param>
        public virtual double PhiVv(double Vv)
        {
            mReferenceList.AddReference(300, EPriority.Required);
            // Vv is whichever shear capacity the caller selected, and only PhiShear is applied.
            return PhiShear() * Vv;
        }

        #endregion Shear Strength

        #region Interaction of bending and shear.

        /// <summary>
        /// Clause 5.12.2.3
        /// </summary>
        public virtual double ShearBendingInteractionReductionFactor(double M, double PhiMs, bool IsStiffenedWeb)
        {
            mReferenceList.AddReference(308, EPriority.Required);
            // Moments below 0.75PhiMs, or any stiffened web, keep the full shear capacity.
            // Otherwise |M|/PhiMs = 0.75 gives 1.0 and 1 gives 0.6. Ratios above 1 are clamped, so
            // 0.6 is the floor.
            if ((Math.Abs(M).IsLessThan(0.75 * PhiMs)) || (IsStiffenedWeb))
                return 1;
            return 2.2 - 1.6 * Math.Min(1, Math.Abs(M) / PhiMs);
        }

        /// <summary>
        /// Clause 5.12.1
        /// </summary>
        public virtual double Vvm(double ReductionFactor, double Vv)
        {
            mReferenceList.AddReference(308, EPriority.Required);
            // The reduction factor normally comes from ShearBendingInteractionReductionFactor.
            return ReductionFactor * Vv;
        }

        /// <summary>
        /// Clause 5.12.1
        /// </summary>
        public virtual double PhiVvm(double Vvm)
        {
            mReferenceList.AddReference(308, EPriority.Required);
            return PhiShear() * Vvm;
        }

        #endregion Interaction of bending and shear.
        #endregion Shear.

        #region Element slenderness.

        /// <summary>
        /// Plate element slenderness.
        /// </summary>
        public virtual double SegmentLambdas(double Width, double Thickness, double Fy)
        {
            mReferenceList.AddReference(101, EPriority.Optional);
            // Scales b/t by sqrt(Fy/250 MPa), so 100/10 at Fy = 250 MPa gives 10, for comparison
            // with the limits from SlendernessLimits.
            return Width / Thickness * Math.Sqrt(Fy / (250 * Stress.MPa));
        }

        /// <summary>
        /// Circular hollow section slenderness.
        /// </summary>
        public virtual double SegmentLambdasCircularHollowSection(double OutSideDiameter, double Thickness, double Fy)
        {
            mReferenceList.AddReference(101, EPriority.Optional);
            // No square root is taken here: do = 200, t = 5 and Fy = 350 MPa give 40*1.4 = 56.
            return OutSideDiameter * Fy / (Thickness * 250 * Stress.MPa);
        }

        /// <summary>
        /// Plasticity, yield and deformation slenderness limits of a plate element.
        /// </summary>
        public virtual void SlendernessLimits(EEdgesSupported EdgesSupported, EStressDistribution StressDistribution, EResidualStressCategory ResidualStressCategory, out double Lambdaep, out double Lambdaey, out double Lambdaed)
        {
            mReferenceList.AddReference(100, EPriority.Optional);
            // C# requires every out parameter to be assigned on each return, so Lambdaed starts at
            // 0. Only the uniform-stress cases overwrite it, with 35 for one supported edge and 90
            // for both. Gradient cases leave it at 0.
            Lambdaed = 0;
            switch (EdgesSupported)
            {
                case EEdgesSupported.One:
                    switch (StressDistribution)
                    {
                        case EStressDistribution.Uniform:
                            Lambdaed = 35;
                            switch (ResidualStressCategory)
                            {
                                case EResidualStressCategory.SR:
                                    Lambdaep = 10;
                                    Lambdaey = 16;
                                    return;
                                case EResidualStressCategory.HR:
                                    Lambdaep = 9;
                                    Lambdaey = 16;
                                    return;
                                case EResidualStressCategory.LW:
                                case EResidualStressCategory.CF:
                                    Lambdaep = 8;
                                    Lambdaey = 15;
                                    return;
                                default:
                                    Lambdaep = 8;
                                    Lambdaey = 14;
                                    return;
                            }
                        // One-edge gradient cases keep Lambdaed at 0. Their yield limit is 25 for
                        // SR and HR and 22 otherwise.
                        case EStressDistribution.Gradient:
                            switch (ResidualStressCategory)
                            {
                                case EResidualStressCategory.SR:
                                    Lambdaep = 10;
                                    Lambdaey = 25;
                                    return;
                                case EResidualStressCategory.HR:
                                    Lambdaep = 9;
                                    Lambdaey = 25;
                                    return;
                                default:
                                    Lambdaep = 8;
                                    Lambdaey = 22;
                                    return;
                            }
                        default:
                            Lambdaep = 8;
                            Lambdaey = 14;
                            return;
                    }
                case EEdgesSupported.Both:
                    switch (StressDistribution)
                    {
                        case EStressDistribution.Uniform:
                            Lambdaed = 90;
                            Lambdaep = 30;
                            switch (ResidualStressCategory)
                            {
                                case EResidualStressCategory.SR:
                                case EResidualStressCategory.HR:
                                    Lambdaey = 45;
                                    return;
                                case EResidualStressCategory.LW:
                                case EResidualStressCategory.CF:
                                    Lambdaey = 40;
                                    return;
                                default:
                                    Lambdaey = 35;
                                    return;
                            }
                        case EStressDistribution.Gradient:
                            // Both-edge gradient cases have fixed limits of 82 and 115 for every
                            // residual stress category.
                            Lambdaep = 82;
                            Lambdaey = 115;
                            return;
                        default:
                            Lambdaep = 30;
                            Lambdaey = 35;
                            return;
                    }
                // Any unrecognised edge support falls back to 8 and 14.
                default:
                    Lambdaep = 8;
                    Lambdaey = 14;
                    return;
            }
        }

        /// <summary>
        /// Slenderness limits of circular hollow sections.
        /// </summary>
        public virtual void SlendernessLimitsCircularHollowSection(EResidualStressCategory ResidualStressCategory, out double Lambdaep, out double Lambdaey, out double Lambdaed)
        {
            mReferenceList.AddReference(100, EPriority.Optional);
            // Lambdaey is 120 and Lambdaed is 0 for every category. Only Lambdaep varies: 50 for
            // SR, HR and CF, and 42 otherwise.
            Lambdaed = 0;
            Lambdaey = 120;
            switch (ResidualStressCategory)
            {
                case EResidualStressCategory.SR:
                case EResidualStressCategory.HR:
                case EResidualStressCategory.CF:
                    Lambdaep = 50;
                    return;
                default:
                    Lambdaep = 42;
                    return;
            }
        }

        #endregion Element slenderness.

        #region Haunched Member Checking.

        public virtual double HaunchedMemberDesignShearForce(double V, double M, double y1, double y2, double Af1, double Af2, double Inertia, double TanTheta, double TanPhi)
        {
            // Each term is M*y*Af/Inertia. The first is multiplied by TanTheta and subtracted, the
            // second by TanPhi and added. For example, M = 100, y = 1, Af = 10 and Inertia = 100
            // give terms of 10 each, so the result is V - 10*TanTheta + 10*TanPhi.
            double term1 = M * y1 * Af1 / Inertia;
            double term2 = M * y2 * Af2 / Inertia;
            return V - term1 * TanTheta + term2 * TanPhi;
        }

        #endregion

        #region Capacity factors.

        /// <summary>
        /// All five capacity factors return 0.9 and are virtual, so a subclass can change one
        /// without touching the formulas that call it.
        /// </summary>
        public virtual double PhiBending()
        {
            return 0.9;
        }

        /// <summary>
        /// Used by PhiNs, PhiNc and PhiNoz.
        /// </summary>
        public virtual double PhiAxialCompression()
        {
            return 0.9;
        }

        /// <summary>
        /// Used by PhiNt.
        /// </summary>
        public virtual double PhiAxialTension()
        {
            return 0.9;
        }

        /// <summary>
        /// Used by every PhiMr*, PhiMi* and PhiMox* method.
        /// </summary>
        public virtual double PhiCombined()
        {
            return 0.9;
        }

        /// <summary>
        /// Used by PhiVv, PhiVvm and ShearBucklingStiffenedWebCheck.
        /// </summary>
        public virtual double PhiShear()
        {
            return 0.9;
        }

        #endregion Capacity factors.

        #region Constants.

        /// <summary>
        /// Clause 5.6.4.2. Table 5.6.4.2.
        /// </summary>
        static readonly double[,] Table_5_6_3_2 = new double[4, 2] {
			{ 1, 1.4 },
			{ 1, 2 },
			{ 1, 1 },
			{ 1, 2 }
		};

        #endregion Constants.

        #region Reference.
        /// <summary>
        /// This is the only instance state. Most public methods record their reference number here,
        /// so the list accumulates entries across calls on one instance.
        /// </summary>
        private readonly IReferenceList mReferenceList;

        public CDesignCode(IReferenceList ReferenceList)
        {
            // Keeps the supplied list for the life of the instance.
            mReferenceList = ReferenceList;
        }
        #endregion Reference.
    }
}
