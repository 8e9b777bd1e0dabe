/*
 * Computes steel member strengths and check ratios: shear and tension-field action, web buckling
 * coefficients, tapered-member properties, compression buckling stresses and slender-element
 * reductions, flexural buckling moments, moment-gradient factors, and combined axial-flexure
 * interaction ratios. The design method passed to the constructor is stored once, and it decides
 * whether ApplyFactor divides or multiplies and which resistance or safety factor each factor
 * property returns. Three coefficient tables are indexed by the integer value of ERigid.
 * CompressionLimit, FlexureCompactLimit, FlexureNonCompactLimit and CompressionQLimit scale those
 * entries and feed classification, effective width, Qa and the slender-element reduction. Virtual
 * and protected members act as hooks that a derived class can override; the base versions return
 * the simplest form.
 */
using System;
using SteelCollection;
using MathExtensions;
using MathExtensions.Solvers;


namespace AISCSteelDesign.AISC360_05.DesignCode
{
    class CDesignCode360_05
    {
        /// <summary>
        /// Assigned only in the constructor; every factor property and ApplyFactor test it against
        /// eASD, so any other value gets the LRFD branch.
        /// </summary>
        EDesignCode mDesignFactors;

        /// <summary>
        /// Web-to-compression-flange area ratio. For example, hc = 20 and tw = 0.5 over bfc = 10
        /// and tfc = 1 gives 1.0. It is zero when tw is zero and infinite when either flange
        /// dimension is zero.
        /// </summary>
        public double RatioAw(double hc, double tw, double bfc, double tfc)
        {
            return hc * tw / (bfc * tfc);
        }

        /// <summary>
        /// Same pipe formula as the torsion version, but the buckling term is multiplied by 1.3
        /// instead of 1 before the 0.6·Fy cap. Any shape other than ePipe gives 0.
        /// </summary>
        public double ShearFcrForCH(ISteelSection Section, double Length, ISteelMaterial Material)
        {
            return GeneralFcrForCH(Section, Length, Material, 1.3);
        }

        /// <summary>
        /// For example, Fy = 50, Aw = 10 and Cv = 1 give 300. The tension-field methods call this
        /// with Cv = 1 to get the unreduced web strength.
        /// </summary>
        public double ShearStrength(double Fy, double Aw, double Cv)
        {
            return 0.6 * Fy * Aw * Cv;
        }

        /// <summary>
        /// For example, Cv = 0.8 and an aspect ratio of 1 give 0.8 + 0.2 / (1.15 · 1.414) ≈ 0.923.
        /// The factor rises toward 1 as Cv rises, and equals 1 when Cv = 1.
        /// </summary>
        public double TensionFieldActionFactor(double Cv, double WebPanelAspectRatio)
        {
            return Cv + (1 - Cv) / (1.15 * Math.Sqrt(1 + WebPanelAspectRatio.Sqr()));
        }

        /// <summary>
        /// Adds the aspect ratio itself to the root in the denominator, so the result is lower than
        /// TensionFieldActionFactor for the same inputs. For Cv = 0.8 and a ratio of 1: 0.2 / (1.15
        /// · 2.414) ≈ 0.072, giving 0.872.
        /// </summary>
        public double BaslerTensionFieldActionFactor(double Cv, double MinimumWebPanelAspectRatio)
        {
            return Cv + (1 - Cv) / (1.15 * (MinimumWebPanelAspectRatio + Math.Sqrt(1 + MinimumWebPanelAspectRatio.Sqr())));
        }

        public double ShearStrengthTensionFieldAction(double Fy, double E, double Aw, double Cv, double kv, double WebSlenderness, double WebPanelAspectRatio)
        {
            // Vn is taken with Cv = 1. The Cv argument only enters through the tension-field
            // factor, which is applied only when the web slenderness exceeds 1.1·√(kv·E/Fy);
            // otherwise the plain yield value is returned.
            double Vn = ShearStrength(Fy, Aw, 1);
            double LowerLimit = ShearWebBucklingSlendernessLowerLimit(Fy, E, kv);

            if (WebSlenderness > LowerLimit) { return Vn * TensionFieldActionFactor(Cv, WebPanelAspectRatio); }
            return Vn;
        }

        /// <summary>
        /// Piecewise Cv. Take E = 29000, Fy = 50, kv = 5, so √(kv·E/Fy) ≈ 53.85, the lower limit is
        /// ≈ 59.2 and the upper limit ≈ 73.8. A slenderness of 65 gives 59.2 / 65 ≈ 0.911. A
        /// slenderness of 80 gives 1.51 · (53.85 / 80)² ≈ 0.684.
        /// </summary>
        public virtual double WebShearCoefficientCv(double kv, double WebSlenderness, double E, double Fy, ESteelSectionShape Shape)
        {
            // Checked before kv matters: an eI shape with h/tw up to 2.24·√(E/Fy), about 53.9 for
            // E/Fy = 580, gets Cv = 1 straight away.
            if (WebSlenderness <= 2.24 * Math.Sqrt(E / Fy) && Shape == ESteelSectionShape.eI) { return 1; }

            double LowerLimit = ShearWebBucklingSlendernessLowerLimit(Fy, E, kv);
            double UpperLimit = ShearWebBucklingSlendernessUpperLimit(Fy, E, kv);

            if (WebSlenderness <= LowerLimit) { return 1; }
            if (WebSlenderness <= UpperLimit) { return LowerLimit / WebSlenderness; }
            // The elastic branch uses the unscaled √(kv·E/Fy), not either limit.
            return 1.51 * (ShearWebBucklingSlendernessFactor(Fy, E, kv) / WebSlenderness).Sqr();
        }

        /// <summary>
        /// Same flow as ShearStrengthTensionFieldAction, but it uses the Basler factor with the
        /// smallest panel aspect ratio of the tapered member.
        /// </summary>
        public double TaperedShearStrengthTensionFieldAction(double Fy, double E, double Aw, double Cv, double kv, double WebSlenderness, double MinimumWebPanelAspectRatio)
        {
            double Vn = ShearStrength(Fy, Aw, 1);
            double LowerLimit = ShearWebBucklingSlendernessLowerLimit(Fy, E, kv);

            if (WebSlenderness > LowerLimit) { return Vn * BaslerTensionFieldActionFactor(Cv, MinimumWebPanelAspectRatio); }
            return Vn;
        }

        /// <summary>
        /// Base term √(kv·E/Fy). The two limits below are 1.1 and 1.37 times it, so the lower limit
        /// is always below the upper one for positive inputs.
        /// </summary>
        public double ShearWebBucklingSlendernessFactor(double Fy, double E, double kv)
        {
            return Math.Sqrt(kv * E / Fy);
        }

        public double ShearWebBucklingSlendernessLowerLimit(double Fy, double E, double kv)
        {
            return 1.1 * ShearWebBucklingSlendernessFactor(Fy, E, kv);
        }

        public double ShearWebBucklingSlendernessUpperLimit(double Fy, double E, double kv)
        {
            return 1.37 * ShearWebBucklingSlendernessFactor(Fy, E, kv);
        }

        /// <summary>
        /// Returns 5 for unstiffened webs, except the eWT, eDoubleL and eL shapes, which get 1.2. A
        /// zero stiffener spacing means unstiffened.
        /// </summary>
        public double WebPlateBucklingCoefficient(double WebSlenderness, double WebPanelHeigth, double DistanceBetweenStiffeners, ESteelSectionShape Shape)
        {
            if (DistanceBetweenStiffeners.IsZero())
            {
                switch (Shape)
                {
                    case ESteelSectionShape.eWT:
                    case ESteelSectionShape.eDoubleL:
                    case ESteelSectionShape.eL:
                        return 1.2;
                }
                return 5;
            }

            double PanelAspectRatio = DistanceBetweenStiffeners / WebPanelHeigth;
            // Stiffeners raise kv only when a/h is at most 3 and at most (260 / slenderness)². For
            // example, a/h = 1.5 with a slenderness of 100 meets both, since (2.6)² = 6.76, and
            // gives 5 + 5 / 2.25 ≈ 7.22. Otherwise kv falls back to 5.
            if (PanelAspectRatio <= 3 && PanelAspectRatio <= (260 / WebSlenderness).Sqr()) { return 5 + 5 / PanelAspectRatio.Sqr(); }
            return 5;
        }

        /// <summary>
        /// Mean of the end depths minus both flange thicknesses. For example, depths 20 and 30 with
        /// 1-inch flanges give 23. The tapered slenderness, web area and flange-area ratio helpers
        /// below take this value as havg.
        /// </summary>
        public double TaperedWebPanelAverageHeight(ISteelBuiltUpISection Section, double MinDepth, double MaxDepth)
        {
            return (MaxDepth + MinDepth) / 2 - Section.tfTop - Section.tfBot;
        }

        /// <summary>
        /// Clear web height at the shallow end. For example, depth 20 with two 1-inch flanges gives
        /// 18.
        /// </summary>
        public double TaperedWebMinimumHeight(ISteelBuiltUpISection Section, double MinDepth)
        {
            return MinDepth - Section.tfTop - Section.tfBot;
        }

        public double TaperedWebSlenderness(ISteelBuiltUpISection Section, double havg)
        {
            return havg / Section.tw;
        }

        public double TaperedWebAverageArea(ISteelBuiltUpISection Section, double havg)
        {
            return havg * Section.tw;
        }

        /// <summary>
        /// Unlike WebPlateBucklingCoefficient, this applies the 5 + 5/(a/h)² form with no upper
        /// limit on a/h. A zero stiffener spacing divides by zero.
        /// </summary>
        public double TaperedStiffenedWebBucklingCoefficient(double AverageWebHeight, double DistanceBetweenStiffeners)
        {
            return 5 + 5 / (DistanceBetweenStiffeners / AverageWebHeight).Sqr();
        }

        /// <summary>
        /// Sum of both flange areas over tw·havg. For example, two 10×1 flanges and a 0.5 × 23 web
        /// give 20 / 11.5 ≈ 1.74.
        /// </summary>
        public double TotalFlangeAreaToWebAreaRatio(ISteelBuiltUpISection Section, double AverageWebHeight)
        {
            double FlangesArea = Section.bfTop * Section.tfTop + Section.bfBot * Section.tfBot;
            double WebArea = Section.tw * AverageWebHeight;
            return FlangesArea / WebArea;
        }

        /// <summary>
        /// Divides by the narrower of the two flanges.
        /// </summary>
        public double DepthToFlangeWidthRatio(ISteelBuiltUpISection Section, double AverageWebHeight)
        {
            return AverageWebHeight / Math.Min(Section.bfBot, Section.bfTop);
        }

        /// <summary>
        /// Pipe-only torsional critical stress: the larger of the two buckling terms, capped at
        /// 0.6·Fy. Any other shape returns 0.
        /// </summary>
        public double TorsionFcrForCH(ISteelSection Section, double Length, ISteelMaterial Material)
        {
            return GeneralFcrForCH(Section, Length, Material, 1);
        }

        public double TorsionFcrForBox(ISteelSection Section, ISteelMaterial Material)
        {
            // The governing b/t is the larger of the web and flange slenderness. With E/Fy = 580
            // the breakpoints are about 59.0 (2.45·√(E/Fy)) and 73.9 (3.07·√(E/Fy)).
            double Slenderness = Math.Max(Section.GetSegmentSlenderness(ESectionSegment.eWeb), Section.GetSegmentSlenderness(ESectionSegment.eFlange));
            double SqrtE_Fy = Math.Sqrt(Material.E / Material.Fy);

            if (Slenderness < 2.45 * SqrtE_Fy) { return 0.6 * Material.Fy; }
            if (Slenderness > 2.45 * SqrtE_Fy && Slenderness <= 3.07 * SqrtE_Fy) { return 0.6 * Material.Fy * 2.45 * SqrtE_Fy / Slenderness; }
            // Elastic range. For example, a b/t of 80 gives 0.458·π²·29000 / 6400 ≈ 20.5. A b/t of
            // 65 falls in the previous line's range and gives 0.6·50·59.0 / 65 ≈ 27.2.
            if (Slenderness > 3.07 * SqrtE_Fy && Slenderness <= 260) { return 0.458 * Math.PI.Sqr() * Material.E / Slenderness.Sqr(); }

            // A b/t above 260 returns 0.
            return 0;
        }

        private double GetAxialRatio(double Pr, double Pc)
        {
            return Pr / Pc;
        }

        /// <summary>
        /// Returns true only when the section is doubly symmetric, Pr is nonzero, the moment is
        /// essentially about the strong axis, and the overridable applicability hook agrees. It
        /// then fills the out parameters with whichever of two checks gives the larger sum: the
        /// in-plane H1-1 check on Pr/Pcx, which ignores weak-axis flexure, or the out-of-plane H1-2
        /// check. On false, all outputs are zero and Eqn is empty.
        /// </summary>
        private bool DoubleSymmetricSingleAxisFlexureAndCompressionRatios(ISteelSection Section, ESlendernessClassification Classification,
                                                                          double Mrx, double Mry, double Mcx, double McxLTB, double Mcy,
                                                                          double Pr, double Pcx, double Pcy, double Cbx, bool ApplyLTB,
                                                                          bool EffectiveLengthCondition,
                                                                          out double RatioAx, out double RatioStrFlx, out string Eqn)
        {
            double OutOfPlaneRatioAx = 0;
            double OutOfPlaneRatioFlx = 0;
            double RatioWkFlx = 0;
            string OutOfPlaneEqn = "";

            if (IsSectionDoubleSymmetric(Section) && !Pr.IsZero() && IsStrongAxisFlexure(Mrx, Mry, Mcy) &&
                SingleAxisFlexureAndAxialInteractionApply(Section.Shape, Classification, ApplyLTB, EffectiveLengthCondition))
            {
                // Out-of-plane check, using the weak-axis axial capacity Pcy and the
                // lateral-torsional moment capacity McxLTB.
                DoublySymmetricCombinedAxialSingleAxisFlexureRatios(Pr, Pcy, Mrx, McxLTB, Cbx, out OutOfPlaneRatioAx, out OutOfPlaneRatioFlx, out OutOfPlaneEqn);

                RatioAx = GetAxialRatio(Pr, Pcx);
                StrongAxisFlexureRatio(Section, Mrx, Mcx, Mry, Mcy, out RatioStrFlx);
                // Weak-axis ratio is passed as 0 here, so only the axial and strong-axis terms
                // enter the in-plane sum.
                DoublyAndSinglySymmetricCombinedAxialFlexureRatios(Section, RatioAx, RatioStrFlx, 0, out RatioAx, out RatioStrFlx, out RatioWkFlx, out Eqn);
                Eqn = Eqn + " Per H1.3";

                // Keeps the governing (larger) of in-plane and out-of-plane. The caller then
                // compares this against the full biaxial check and keeps the smaller.
                if (OutOfPlaneRatioAx + OutOfPlaneRatioFlx > RatioAx + RatioStrFlx)
                {
                    RatioAx = OutOfPlaneRatioAx;
                    RatioStrFlx = OutOfPlaneRatioFlx;
                    Eqn = OutOfPlaneEqn;
                }
                return true;
            }

            RatioAx = 0;
            RatioStrFlx = 0;
            Eqn = "";
            return false;
        }

        /// <summary>
        /// Applies the H1-1 split on the axial ratio Ratio1. Below 0.2 the axial term is halved and
        /// the flexure terms are kept. From 0.2 up, the axial term is kept and both flexure terms
        /// are scaled by 8/9. For example, 0.1 and 0.6 give 0.05 + 0.6 = 0.65; 0.3 and 0.6 give 0.3
        /// + 0.533 ≈ 0.833.
        /// </summary>
        private void DoublyAndSinglySymmetricCombinedAxialFlexureRatios(ISteelSection Section, double Ratio1, double Ratio2, double Ratio3,
                                                                        out double RatioAxial, out double RatioFlexureStrong,
                                                                        out double RatioFlexureWeak, out string Equation)
        {
            if (Ratio1 < 0.2)
            {
                RatioAxial = Ratio1 / 2;
                RatioFlexureStrong = Ratio2;
                RatioFlexureWeak = Ratio3;
                Equation = "(H1-1b)";
                return;
            }

            RatioAxial = Ratio1;
            RatioFlexureStrong = 8 * Ratio2 / 9;
            RatioFlexureWeak = 8 * Ratio3 / 9;
            Equation = "(H1-1a)";
        }

        /// <summary>
        /// Produces the H1-2 pair from the two overridable hooks below. With the base hooks, Pr =
        /// 100, Pcy = 400, Mrx = 150 and McxLTB = 300 give 0.25 and 0.25.
        /// </summary>
        private void DoublySymmetricCombinedAxialSingleAxisFlexureRatios(double Pr, double Pcy, double Mrx, double McxLTB, double Cbx,
                                                                         out double RatioAxial, out double RatioFlexureStrong, out string Equation)
        {
            RatioAxial = SingleAxisFlexureAndCompressionForDoublySymmetricMemberAxialRatio(Pr, Pcy);
            RatioFlexureStrong = SingleAxisFlexureAndCompressionForDoublySymmetricMemberFlexureRatio(Mrx, McxLTB, Cbx);
            Equation = "(H1-2)";
        }

        /// <summary>
        /// Base rule: the single-axis interaction path is used exactly when lateral-torsional
        /// buckling is applied. The shape, classification and effective-length arguments are
        /// available to overrides.
        /// </summary>
        protected virtual bool SingleAxisFlexureAndAxialInteractionApply(ESteelSectionShape Shape, ESlendernessClassification Class,
                                                                         bool ApplyLTB, bool EffectiveLengthCondition)
        {
            return ApplyLTB;
        }

        /// <summary>
        /// True when Mx is nonzero, |Mx| exceeds |My| by the MathEx comparison, and |My/Mcy| is
        /// below 0.05. For example, My/Mcy = 0.04 passes; 0.06 fails.
        /// </summary>
        protected bool IsStrongAxisFlexure(double Mx, double My, double Mcy)
        {
            return !Mx.IsZero() && MathEx.IsGreaterThan(Math.Abs(Mx), Math.Abs(My)) && Math.Abs(My / Mcy) < 0.05;
        }

        protected virtual double SingleAxisFlexureAndCompressionForDoublySymmetricMemberAxialRatio(double Pr, double Pcy)
        {
            return Pr / Pcy;
        }

        /// <summary>
        /// Squares the ratio, so a demand of half the LTB capacity contributes 0.25. Cbx is unused
        /// in this base version.
        /// </summary>
        protected virtual double SingleAxisFlexureAndCompressionForDoublySymmetricMemberFlexureRatio(double Mrx, double McxLTB, double Cbx)
        {
            return (Mrx / McxLTB).Sqr();
        }

        /// <summary>
        /// Base version returns the LTB capacity unchanged and ignores the Cb = 1 value.
        /// </summary>
        public virtual double AvailableLateralTorsionalStrength(double McxLTB, double McxLTBWithCb1)
        {
            return McxLTB;
        }

        /// <summary>
        /// Weak-axis demand over capacity, always non-negative.
        /// </summary>
        public void WeakAxisFlexureRatio(ISteelSection Section, double Mrx, double Mcx, double Mry, double Mcy, out double Ratio)
        {
            Ratio = 0;
            double MrPrincipalAxis = 0, MtPrincipalAxis = 0;

            // A nonzero principal angle rotates the moments into principal axes with
            // MathEx.RotateCoords, and the second rotated component is divided by Mcy.
            if (!Section.AngleP.IsZero())
            {
                MathEx.RotateCoords(Mrx, Mry, Section.AngleP, out MrPrincipalAxis, out MtPrincipalAxis);
                Ratio = Math.Abs(MtPrincipalAxis / Mcy);
                return;
            }

            // With no rotation, a zero Mcy leaves the ratio at 0 instead of dividing.
            if (!Mcy.IsZero()) { Ratio = Math.Abs(Mry / Mcy); }
        }

        /// <summary>
        /// Strong-axis counterpart of WeakAxisFlexureRatio: it uses the first rotated component
        /// over Mcx, and returns 0 when Mcx is zero and no rotation applies.
        /// </summary>
        public void StrongAxisFlexureRatio(ISteelSection Section, double Mrx, double Mcx, double Mry, double Mcy, out double Ratio)
        {
            Ratio = 0;
            double MrPrincipalAxis = 0, MtPrincipalAxis = 0;

            if (!Section.AngleP.IsZero())
            {
                MathEx.RotateCoords(Mrx, Mry, Section.AngleP, out MrPrincipalAxis, out MtPrincipalAxis);
                Ratio = Math.Abs(MrPrincipalAxis / Mcx);
                return;
            }

            if (!Mcx.IsZero()) { Ratio = Math.Abs(Mrx / Mcx); }
        }

        /// <summary>
        /// Entry point for the interaction check. It first forms the raw ratios Pr/Pc, strong
        /// flexure and weak flexure. For doubly or singly symmetric sections it applies the H1-1
        /// scaling, and when the single-axis H1.3 route also applies it keeps whichever total is
        /// smaller. Other sections keep the unscaled ratios and the "(H2-1)" label.
        /// </summary>
        public void CombinedAxialFlexureRatios(ISteelSection Section, ESlendernessClassification Class, double Mrx, double Mry,
                                               double Mcx, double McxLTB, double Mcy, double Pr, double Pc, double Pcx, double Pcy,
                                               double Cbx, bool ApplyLTB, bool EffectiveLengthCondition,
                                               out double RatioAx, out double RatioStrFlx, out double RatioWkFlx, out string Eqn)
        {
            double SingleAxisRatioAx = 0;
            double SingleAxisRatioFlx = 0;
            string SingleAxisEqn = "";

            RatioAx = GetAxialRatio(Pr, Pc);
            StrongAxisFlexureRatio(Section, Mrx, Mcx, Mry, Mcy, out RatioStrFlx);
            WeakAxisFlexureRatio(Section, Mrx, Mcx, Mry, Mcy, out RatioWkFlx);
            Eqn = "(H2-1)";

            // True when either RscP or TscP is zero, so doubly symmetric sections enter this
            // branch as well.
            if (IsDoublyOrSingleSymmetric(Section))
            {
                if (DoubleSymmetricSingleAxisFlexureAndCompressionRatios(Section, Class, Mrx, Mry, Mcx, McxLTB, Mcy, Pr, Pcx, Pcy, Cbx,
                                                                         ApplyLTB, EffectiveLengthCondition,
                                                                         out SingleAxisRatioAx, out SingleAxisRatioFlx, out SingleAxisEqn))
                {
                    DoublyAndSinglySymmetricCombinedAxialFlexureRatios(Section, RatioAx, RatioStrFlx, RatioWkFlx, out RatioAx, out RatioStrFlx, out RatioWkFlx, out Eqn);

                    // The single-axis result wins only if its sum is strictly smaller than the
                    // biaxial H1-1 sum. It reports the weak-axis ratio as 0.
                    if (SingleAxisRatioAx + SingleAxisRatioFlx < RatioAx + RatioStrFlx + RatioWkFlx)
                    {
                        RatioAx = SingleAxisRatioAx;
                        RatioStrFlx = SingleAxisRatioFlx;
                        RatioWkFlx = 0;
                        Eqn = SingleAxisEqn;
                    }
                }
                else
                {
                    DoublyAndSinglySymmetricCombinedAxialFlexureRatios(Section, RatioAx, RatioStrFlx, RatioWkFlx, out RatioAx, out RatioStrFlx, out RatioWkFlx, out Eqn);
                }
            }
        }

        /// <summary>
        /// Pipe critical stress shared by the shear and torsion callers: D is the web segment
        /// length and D/t the web segment slenderness. The two buckling terms are compared, the
        /// larger is multiplied by Factor, and the result is capped at 0.6·Fy. Every non-pipe shape
        /// returns 0.
        /// </summary>
        private double GeneralFcrForCH(ISteelSection Section, double Length, ISteelMaterial Material, double Factor)
        {
            if (Section.Shape == ESteelSectionShape.ePipe)
            {
                double D = Section.GetSegmentLength(ESectionSegment.eWeb);
                double D_t = Section.GetSegmentSlenderness(ESectionSegment.eWeb);
                return Math.Min(Factor * Math.Max(1.23 * Material.E / Math.Sqrt(Length / D) / Math.Pow(D_t, 1.25),
                                                  0.6 * Material.E / Math.Pow(D_t, 1.5)),
                                0.6 * Material.Fy);
            }
            return 0;
        }

        /// <summary>
        /// Moment-gradient factor 12.5·|Mmax| / (2.5|Mmax| + 3|MA| + 4|MB| + 3|MC|), multiplied by
        /// the monosymmetry parameter and capped at 3. Equal moments give exactly 1. MA = MC =
        /// 0.75, MB = 1 and Mmax = 1 give 12.5 / 11 ≈ 1.136. All-zero moments return 1 instead of
        /// dividing by zero.
        /// </summary>
        private double Cb(double MA, double MB, double MC, double Mmax, double CrossSectionMonosymmetryParameter)
        {
            double Denominator = 2.5 * Math.Abs(Mmax) + 3 * Math.Abs(MA) + 4 * Math.Abs(MB) + 3 * Math.Abs(MC);
            if (Denominator.IsZero()) { return 1; }

            return Math.Min(12.5 * Math.Abs(Mmax) / Denominator * CrossSectionMonosymmetryParameter, 3);
        }

        /// <summary>
        /// All three tables are read with (int)ERigid as the index, so their rows must stay in the
        /// order of the ERigid values. Each has nine rows; an ERigid value outside 0–8 makes the
        /// lookup throw IndexOutOfRangeException. TableB41Flexure column 0 is used for the compact
        /// limit and column 1 for the noncompact limit.
        /// </summary>
        readonly double[] TableQLimits = { 1.03, 1.17, 0.91, 1.03, 1.49, 1.40, 1.40, 0.45, 1.03 };
        readonly double[,] TableB41Flexure   ={  { 0.38, 1.00 }, 
                                                 { 0.38, 0.95 }, 
                                                 { 0.54, 0.91 }, 
                                                 { 0.38, 1.00 }, 
                                                 { 3.76, 5.70 }, 
                                                 { 2.42, 5.70 }, 
                                                 { 1.12, 1.40 }, 
                                                 { 0.07, 0.31 }, 
                                                 { 0.38, 1.00 }
                                              };
        readonly double[]        TableB41Compression = { 0.56, 0.64, 0.45, 0.56, 1.49, 1.40, 1.40, 0.11, 0.75 };

        public CDesignCode360_05(EDesignCode DesignFactors) { mDesignFactors = DesignFactors; }

        /// <summary>
        /// Plain Cb with a monosymmetry parameter of 1.
        /// </summary>
        public double CalculateCb(double MA, double MB, double MC, double Mmax)
        {
            return Cb(MA, MB, MC, Mmax, 1);
        }

        /// <summary>
        /// For single curvature the parameter stays 1. Otherwise it is built from the minor-axis
        /// inertia of the narrower flange (its own width and thickness) relative to IttP.
        /// </summary>
        public double CalculateCbForBuiltUpI(double MA, double MB, double MC, double Mmax, bool SimpleCurvature, ISteelBuiltUpISection Section)
        {
            double CbCorrection = 1;
            if (!SimpleCurvature)
            {
                // CbCorrection = 0.5 + 2 (Iyc / Iy)^2
                CbCorrection = 0.5 + 2 * (FlangeMomentOfInertiaAboutMinorAxis(Section.bfTop > Section.bfBot ? Section.bfBot : Section.bfTop, 
                                                                             Section.bfTop > Section.bfBot ? Section.tfBot : Section.tfTop) 
                                         / Section.IttP).Sqr();
            }
            return Cb(MA, MB, MC, Mmax, CbCorrection);
        }

        /// <summary>
        /// The end moment of larger magnitude goes in the denominator. For example, Mi = 100 and Mj
        /// = -50 give 0.6 - 0.4·(-50/100) = 0.8; Mi = Mj = 100 gives 0.2.
        /// </summary>
        public double CalculateCm(double Mi, double Mj, bool TransverseLoading)
        {
            double MSmall, MLarge;
            if (Math.Abs(Mi) > Math.Abs(Mj))
            {
                MSmall = Mj;
                MLarge = Mi;
            }
            else
            {
                MSmall = Mi;
                MLarge = Mj;
            }

            // Transverse loading, or a larger end moment below MathEx.ZERO, gives 1 and avoids
            // dividing by zero.
            if (!TransverseLoading && !(Math.Abs(MLarge) < MathEx.ZERO)) { return 0.6 - 0.4 * (MSmall / MLarge); }
            return 1;
        }

        /// <summary>
        /// Throws when α·Pr reaches sPe1, so the amplifier never becomes infinite or negative.
        /// Otherwise the result is at least 1. For example, with LRFD (α = 1), Cm = 1, Pr = 100 and
        /// sPe1 = 500: 1 / 0.8 = 1.25. With Cm = 0.8 the quotient is 1.0, which stays 1.
        /// </summary>
        public double CalculateB1(double Cm, double Pr, double sPe1)
        {
            double AlphaPr = AlphaFactorForB1B2 * Pr;
            if (AlphaPr / sPe1 >= 1)
            { throw new Exception("Error: Alpha * Pr Exceeds sPe1"); }

            return Math.Max(1, Cm / Math.Max(1 - AlphaPr / sPe1, MathEx.ZERO));
        }

        /// <summary>
        /// Same guard and floor as B1, with no Cm. For example, α·sPnt / sPe2 = 0.1 gives 1 / 0.9 ≈
        /// 1.11.
        /// </summary>
        public double CalculateB2(double sPnt, double sPe2)
        {
            double AlphasPnt = AlphaFactorForB1B2 * sPnt;
            if (AlphasPnt / sPe2 >= 1)
            { throw new Exception("Error: Alpha * sPnt Exceeds sPe2"); }

            return Math.Max(1, 1 / Math.Max(1 - AlphasPnt / sPe2, MathEx.ZERO));
        }

        public double CalculatePe(double ElasticityModulus, double Ir, double L33)
        {
            return TaperedInPlaneElasticBucklingStrength(ElasticityModulus, Ir, L33);
        }

        public double CalculatePeInertiaLocation(double IrLarge, double IrSmall, double L33)
        {
            return TaperedInPlaneElasticBucklingIntertiaPosition(IrLarge, IrSmall, L33);
        }

        /// <summary>
        /// ASD divides the nominal value by the factor and every other code multiplies it. For
        /// example, Value = 100 gives 90 with Factor 0.9 and about 59.9 with Factor 1.67.
        /// </summary>
        public double ApplyFactor(double Factor, double Value)
        {
            return mDesignFactors == EDesignCode.eASD ? Value / Factor : Factor * Value;
        }

        /// <summary>
        /// This and each factor property below return the first value for any code other than eASD
        /// and the second for eASD, so the pair must match the branch that ApplyFactor takes.
        /// PhiForDuctileLimitStates is 1 under both.
        /// </summary>
        public double AlphaFactorForB1B2 { get { return mDesignFactors != EDesignCode.eASD ? 1 : 1.6; } }

        public double PhiOmega { get { return mDesignFactors != EDesignCode.eASD ? 0.9 : 1.67; } }

        public double FlexuralPhiOmega { get { return mDesignFactors != EDesignCode.eASD ? 0.9 : 1.67; } }

        public double ShearPhiOmega { get { return mDesignFactors != EDesignCode.eASD ? 1.0 : 1.5; } }

        public double BracePhiOmega { get { return mDesignFactors != EDesignCode.eASD ? 0.75 : 2.0; } }

        public double PhiForDuctileLimitStates { get { return 1; } }

        public double PhiPc { get { return mDesignFactors != EDesignCode.eASD ? 1 : 1.67; } }

        /// <summary>
        /// Only eBox, eCBuiltUpBox and eCustom are handled; every other shape returns 0. The major
        /// axis uses IrrP, the depth and the flange thickness, with the area reduction taken on the
        /// flange. The minor axis uses IttP, the width and the web thickness, with the reduction
        /// taken on the web. The reduction is always evaluated at Material.Fy.
        /// </summary>
        public double EffectiveSectionModulus(ISteelSection Section, ISteelMaterial Material, bool MajorAxis)
        {
            double J = MajorAxis ? Section.IrrP : Section.IttP;

            ESectionSegment Location = MajorAxis ? ESectionSegment.eFlange : ESectionSegment.eWeb;

            double H = 0, t = 0;
            switch (Section.Shape)
            {
                case ESteelSectionShape.eBox:
                    ISteelBoxShapedSection BoxS = (ISteelBoxShapedSection)Section;
                    H = MajorAxis ? BoxS.H : BoxS.B;
                    t = MajorAxis ? BoxS.tf : BoxS.tw;
                    break;
                case ESteelSectionShape.eCBuiltUpBox:
                    ISteelBuiltUpBoxShapedSection BuiltBoxS = (ISteelBuiltUpBoxShapedSection)Section;
                    H = MajorAxis ? BuiltBoxS.H : BuiltBoxS.B;
                    // Built-up boxes with unequal flanges use the mean flange thickness.
                    t = MajorAxis ? (BuiltBoxS.tfTop + BuiltBoxS.tfBot) / 2 : BuiltBoxS.tw;
                    break;
                case ESteelSectionShape.eCustom:
                    ISteelCustomSection CustomS = (ISteelCustomSection)Section;
                    H = MajorAxis ? CustomS.GetFullNominalDepth() : CustomS.GetFullNominalWidth();
                    t = MajorAxis ? CustomS.GetAverageFlangeThickness() : CustomS.GetAverageWebThickness();
                    break;
                default:
                    return 0;
            }

            // The casts above throw InvalidCastException if Shape does not match the runtime
            // interface of Section.
            return BoxShapedEffeciveSectionModulus(J, H, GetAreaReduction(Section, Material, Location, Material.Fy), t);
        }

        /// <summary>
        /// eRigidSlender uses E/Fy itself; every other ERigid uses √(E/Fy). With E/Fy = 580 that is
        /// 580 against ≈ 24.08, so the table coefficients multiply very different scales.
        /// </summary>
        public double SlendernessStressRatio(double E, double Fy, ERigid Rigid)
        {
            return Rigid == ERigid.eRigidSlender ? E / Fy : Math.Sqrt(E / Fy);
        }

        /// <summary>
        /// Doubly symmetric means both RscP and TscP are zero within the MathEx tolerance.
        /// </summary>
        public bool IsSectionDoubleSymmetric(ISteelSection Section)
        {
            return Section.RscP.IsZero() && Section.TscP.IsZero();
        }

        public bool IsCustomSectionDoubleSymmetric(ISteelSection Section)
        {
            return Section.Shape == ESteelSectionShape.eCustom && IsSectionDoubleSymmetric(Section) ? true : false;
        }

        /// <summary>
        /// Restricted to eCustom: a rolled shape with one zero offset returns false here, even
        /// though IsDoublyOrSingleSymmetric would return true.
        /// </summary>
        public bool IsSingleSymmetric(ISteelSection Section)
        {
            return Section.Shape == ESteelSectionShape.eCustom && (Section.RscP.IsZero() || Section.TscP.IsZero()) ? true : false;
        }

        public bool IsRolledMember(ESteelSectionShape SectionShape)
        {
            switch (SectionShape)
            {
                case ESteelSectionShape.eI:
                case ESteelSectionShape.eChannel:
                case ESteelSectionShape.eL:
                case ESteelSectionShape.eWT:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Shape-independent and true when either offset is zero, which includes doubly symmetric
        /// sections.
        /// </summary>
        public bool IsDoublyOrSingleSymmetric(ISteelSection Section)
        {
            return Section.RscP.IsZero() || Section.TscP.IsZero();
        }

        /// <summary>
        /// Only custom sections with both offsets nonzero count as unsymmetric.
        /// </summary>
        public bool IsUnSymmetric(ISteelSection Section)
        {
            return Section.Shape == ESteelSectionShape.eCustom && !Section.RscP.IsZero() && !Section.TscP.IsZero();
        }

        public bool IsICSection(ISteelSection Section)
        {
            return  (Section.Shape == ESteelSectionShape.eI ||
                     Section.Shape == ESteelSectionShape.eChannel ||
                     Section.Shape == ESteelSectionShape.eMC ||
                     Section.Shape == ESteelSectionShape.eBuiltUpI || 
                     IsSingleSymmetric(Section));
        }

        public bool IsICZSection(ISteelSection Section)
        {
            return IsICSection(Section) || Section.Shape == ESteelSectionShape.eCZ;
        }

        /// <summary>
        /// Removed area is (b - be)·t when the effective width from EffectiveWidth falls below b by
        /// more than MathEx.ZERO; otherwise 0. For example, b = 10, t = 0.25 and be = 8 give 0.5.
        /// The stress argument, not the material Fy, is what EffectiveWidth uses.
        /// </summary>
        public double GetAreaReduction(ISteelSection Section, ISteelMaterial Material, ESectionSegment Location, double stress)
        {
            double b, t;
            double Are = 0;

            // get segment width, thickness
            b = Section.GetSegmentLength(Location);
            t = Section.GetSegmentThickness(Location);
            //Determine effective width
            ERigid rigid = Section.GetSegmentRigidity(Location);

            double be = EffectiveWidth(b, t, stress, Material.E, rigid);

            //effective area reduction due to effective width.
            if (be < (b - MathEx.ZERO)) { Are = (b - be) * t; }
            return Are;
        }

        public double Kc(ISteelSection Section, ESectionSegment Location)
        {
            // For Webs of I-Shapes without longitudinal stiffeners Kc = 4/sqrt(h/tw)
            // 0.35 < Kc < 0.76
            double kc = 0;
            // kc applies only to I, channel and singly symmetric shapes; all others get 0. For
            // example, h/tw = 100 gives 4/10 = 0.4, while h/tw = 20 gives 0.894, which is clamped
            // to 0.76. The Location argument is not used.
            if (IsICSection(Section))
            {
                double tw = Section.GetOverallWebThickness();
                double h = Section.GetClearDistanceBetweenFlanges();
                kc = 4 / Math.Sqrt(h / tw);
                kc = kc < 0.35 ? 0.35 : kc;
                kc = kc > 0.76 ? 0.76 : kc;
            }
            return kc;
        }

        public double SqrtKc(ISteelSection Section, ESectionSegment Location)
        {
            if (!(Section is ISteelBuiltUpSection) || !IsICSection(Section)) { return 1; }

            if (Location != ESectionSegment.eFlange) { return 1; }

            return Math.Sqrt(Kc(Section, Location));
        }

        /// <summary>
        /// Upper limit used by CircularSectionQa and UnstiffenedSlenderReductionFactor; it has the
        /// same form as CompressionLimit but reads TableQLimits.
        /// </summary>
        private double CompressionQLimit(double E, double Fy, ERigid Rigid)
        {
            return TableQLimits[(int)Rigid] * SlendernessStressRatio(E, Fy, Rigid);
        }

        /// <summary>
        /// For example, E = 29000 and KL/r = 100 give π²·29000 / 10000 ≈ 28.6.
        /// </summary>
        public double ElasticFlexuralBuckling(double ElasticityModulus, double KL_r)
        {
            return Math.Pow(Math.PI, 2) * ElasticityModulus / Math.Pow(KL_r, 2);
        }

        /// <summary>
        /// Equation E3-4
        /// </summary>
        public double TaperedInPlaneElasticBucklingStrength(double ElasticityModulus, double Ir, double L33)
        {
            // Returns a force, π²·E·I / L², not a stress; TaperedElasticCriticalBucklingStress
            // divides it by area.
            return Math.Pow(Math.PI, 2) * ElasticityModulus * Ir / Math.Pow(L33, 2);
        }

        /// <summary>
        /// Equation (A)
        /// </summary>
        public double TaperedInPlaneElasticBucklingIntertiaPosition(double IrLarge, double IrSmall, double L33)
        {
            // Location from the large end at which the inertia is taken. For example,
            // Ismall/Ilarge = 0.5 gives 0.5^0.0732 ≈ 0.9505, so the point is at ≈ 0.475·L33. Equal
            // inertias give mid-length.
            return 0.5 * L33 * Math.Pow(IrSmall / IrLarge , 0.0732);
        }

        /// <summary>
        /// Equation (B)
        /// </summary>
        public double TaperedOutOfPlaneElasticBucklingStrength(double ElasticityModulus, double It, double K, double Lb)
        {
            // The effective length is K·Lb, squared as a whole.
            return Math.Pow(Math.PI, 2) * ElasticityModulus * It / (K * Lb).Sqr();
        }

        /// <summary>
        /// Equation E4-6
        /// </summary>
        public double ElasticTorsionalBucklingStrength(double ElasticityModulus, double Cw, double G, double J,
                                                       double Kz, double Lz, double r0)
        {
            // Warping term π²·E·Cw / (Kz·Lz)² plus G·J, all divided by r0².
            // ElasticTorsionalBuckling divides this result again by Area.
            return ((Math.PI.Sqr() * ElasticityModulus * Cw / (Kz * Lz).Sqr()) + G * J) / r0.Sqr();
        }

        /// <summary>
        /// Equation E4-2
        /// </summary>
        public double ElasticTorsionalBuckling(double ElasticityModulus, double Cw, double G, double J,
                                               double Kz, double Lz, double Area, double r0)
        {
            return ElasticTorsionalBucklingStrength(ElasticityModulus, Cw, G, J, Kz, Lz, r0) / Area;
        }

        /// <summary>
        /// Equation E4-3
        /// </summary>
        public double TaperedFlexuralTorsionalBuckling(double Area, double Fey, double Fez, double x0, double y0, double r0)
        {
            // H = 1 - (x0² + y0²)/r0²; the root term gives the smaller buckling value, and
            // multiplying by Area turns the stress into a force. When x0 = y0 = 0, H = 1 and the
            // result reduces to Area times the smaller of Fey and Fez.
            double H = 1 - (x0.Sqr() + y0.Sqr()) / r0.Sqr();
            return Area * ((Fey + Fez) / (2 * H)) * (1 - Math.Sqrt(1 - 4 * Fey * Fez * H / (Fey + Fez).Sqr()));
        }

        /// <summary>
        /// The inertia term is shifted by (ac - y0)², and the denominator uses ac² where the
        /// free-axis formula uses the shear-centre offsets.
        /// </summary>
        public double TaperedConstrainedAxisTorsionalBuckling(double ElasticityModulus, double G, double Cw, double Iy, double J,
                                                              double ac, double y0, double rx, double ry, double Lbinside)
        {
            double Yc_Yo = ac - y0;
            return ((Math.PI.Sqr() * ElasticityModulus * (Cw + Iy * Yc_Yo.Sqr()) / Lbinside.Sqr()) + G * J) / (rx.Sqr() + ry.Sqr() + ac.Sqr());
        }

        public double TaperedElasticCriticalBucklingStress(double Pe, double Area)
        {
            return Pe / Area;
        }

        public double TaperedNominalBucklingMultiplier(double Fn1, double MaxStress)
        {
            return Fn1 / MaxStress;
        }

        /// <summary>
        /// For example, x0 = 0, y0 = 2 and r0 = 4 give 1 - 4/16 = 0.75. A zero r0 divides by zero.
        /// </summary>
        public double FlexuralConstant(double HorizontalCoordShearCenter, double VerticalCoordShearCenter,
                                       double PolarRadiusOfGyration)
        {
            // E4-9
            return 1 - (HorizontalCoordShearCenter.Sqr() + VerticalCoordShearCenter.Sqr()) / PolarRadiusOfGyration.Sqr();
        }

        /// <summary>
        /// For example, Q = 1, Fy = 50 and Fe = 100 give 0.658^0.5 · 50 ≈ 40.6. Fe = 20 is below
        /// 0.44·50 = 22 and gives 0.877 · 20 ≈ 17.5.
        /// </summary>
        public virtual double CriticalStress(double ElasticFlexuralBuckling, double YieldStress, double ReductionFactor)
        {
            // E2-2 A limiting slenderness parameter  E2-3
            return ElasticFlexuralBuckling >= 0.44 * ReductionFactor * YieldStress ?
                 ReductionFactor * Math.Pow(0.658, ReductionFactor * YieldStress / ElasticFlexuralBuckling) * YieldStress :
                 0.877 * ElasticFlexuralBuckling;
        }

        /// <summary>
        /// Builds the coefficients of the E4-14 cubic for an unsymmetric section and returns the
        /// first root reported by SimpleSolver.ThirdGradeEquation. The two remaining roots are
        /// discarded.
        /// </summary>
        public double UnsymmetricElasticCriticalBuckling(double ElasticFlexuralBucklingMajorAxis, double ElasticFlexuralBucklingMinorAxis,
                                                         double ElasticTorsionalBuckling, double HorizontalCoordShearCenter,
                                                         double VerticalCoordShearCenter, double PolarRadiusOfGyration)
        {
            //Equation E4-14
            double Sol1 = 0, Sol2 = 0, Sol3 = 0;
            double H = FlexuralConstant(HorizontalCoordShearCenter, VerticalCoordShearCenter, PolarRadiusOfGyration);

            // The minor-axis term is paired with the horizontal offset and the major-axis term
            // with the vertical offset. Both are taken over r0², and the quadratic coefficient
            // subtracts them.
            double FexBHxo2_r02FexFeyBHxo2_r02FeyFeyFezH = ElasticFlexuralBucklingMinorAxis * HorizontalCoordShearCenter.Sqr() / PolarRadiusOfGyration.Sqr();
            double FexAndVcoord2_r02FexFeyAndHcoord2_r02Fey = ElasticFlexuralBucklingMajorAxis * VerticalCoordShearCenter.Sqr() / PolarRadiusOfGyration.Sqr();
            double Result = ElasticFlexuralBucklingMajorAxis + ElasticFlexuralBucklingMinorAxis  + ElasticTorsionalBuckling -
                            FexBHxo2_r02FexFeyBHxo2_r02FeyFeyFezH - FexAndVcoord2_r02FexFeyAndHcoord2_r02Fey;
            double Ksi = -Result;
            double Eta = ElasticFlexuralBucklingMajorAxis * ElasticTorsionalBuckling
                         + ElasticFlexuralBucklingMinorAxis * ElasticTorsionalBuckling
                         + ElasticFlexuralBucklingMajorAxis * ElasticFlexuralBucklingMinorAxis;
            double Zeta = -ElasticFlexuralBucklingMajorAxis * ElasticFlexuralBucklingMinorAxis * ElasticTorsionalBuckling;
            
            // The arguments are passed as H, Ksi, Eta, Zeta; the result is correct only if that
            // matches the order the solver expects for its coefficients.
            SimpleSolver.ThirdGradeEquation(H, Ksi, Eta, Zeta, out Sol1, out Sol2, out Sol3);

            return Sol1;
        }

        /// <summary>
        /// Singly symmetric case: H is formed with a zero horizontal offset, and the quadratic H·F²
        /// - (Fe + Fez)·F + Fe·Fez = 0 goes to the solver, which returns Sol1.
        /// </summary>
        public double SinglySymmetricElasticCriticalBuckling(double ElasticFlexuralBucklingSingleAxis, double ElasticTorsionalBuckling,
                                                             double CoordShearCenter, double PolarRadiusOfGyration)
        {
            //Equation E4-12
            double Sol1 = 0, Sol2 = 0;
            double H = FlexuralConstant(0, CoordShearCenter, PolarRadiusOfGyration);

            double Fex_Fez = -(ElasticFlexuralBucklingSingleAxis + ElasticTorsionalBuckling);
            double Fex_Fez_H = ElasticFlexuralBucklingSingleAxis * ElasticTorsionalBuckling;

            SimpleSolver.SecondGradeEquation(H, Fex_Fez, Fex_Fez_H, out Sol1, out Sol2);

            return Sol1;
        }

        /// <summary>
        /// Same quadratic as the singly symmetric method, but built from the minor-axis and
        /// torsional critical stresses, with H using both offsets.
        /// </summary>
        public double CriticalStressForTAnd2L(double CriticalStressMinorAxis, double CriticalTorsionalStress,
                                              double HorizontalCoordShearCenter, double VerticalCoordShearCenter,
                                              double PolarRadiusOfGyration)
        {
            // Equation (E4-18)
            double Sol1 = 0, Sol2 = 0;
            double H = FlexuralConstant(HorizontalCoordShearCenter, VerticalCoordShearCenter, PolarRadiusOfGyration);

            double Fe_Ksi = -(CriticalStressMinorAxis + CriticalTorsionalStress);
            double Fe_EtaH = CriticalStressMinorAxis * CriticalTorsionalStress;

            SimpleSolver.SecondGradeEquation(H, Fe_Ksi, Fe_EtaH, out Sol1, out Sol2);

            return Sol1;
        }

        /// <summary>
        /// Stress G·J / (A·r0²). A zero area or radius divides by zero.
        /// </summary>
        public double TeeAnd2LFcrTorsion(double ShearModulus, double TorsionalConstant, double Area, double PolarRadiusOfGyration)
        {
            // E4-7
            return ShearModulus * TorsionalConstant / Area / PolarRadiusOfGyration.Sqr();
        }

        /// <summary>
        /// Equation E7-4a, E7-4b and E7-4c
        /// </summary>
        public double CircularSectionQa(double D, double t, double E, double Fy)
        {
            // D/t up to the first limit, plus the tolerance, gives Qa = 1. Between the limits it
            // uses the reduced formula: for E/Fy = 580 and D/t = 100, 0.038·580 / 100 + 2/3 ≈
            // 0.887. From the second limit up the result is 0.
            double LocalBuckling = D / t;

            double FirstLimit = CompressionLimit(E, Fy, ERigid.eRigidSlender);
            double SecondLimit = CompressionQLimit(E, Fy, ERigid.eRigidSlender);

            if (LocalBuckling < FirstLimit + MathEx.ZERO) { return 1; }
            if (LocalBuckling < SecondLimit - MathEx.ZERO) { return 0.038 * E / Fy / LocalBuckling + 2.0 / 3.0; }

            return 0;
        }

        /// <summary>
        /// Equation E7-3b , E7-3c, E7-16, E7-18, E7-19 and E7-21
        /// </summary>
        public double UnstiffenedSlenderReductionFactor(double Slenderness, double E, double Fy, double SqrtKc, ERigid Rigid)
        {
            double FirstLimit = CompressionLimit(E, Fy, Rigid) * SqrtKc;
            double SecondLimit = CompressionQLimit(E, Fy, Rigid) * SqrtKc;
            double Factor = 1;

            // At or below the first limit no reduction applies. ERigid values without a case below
            // also keep Factor = 1.
            if (Slenderness > FirstLimit)
            {
                switch (Rigid)
                {
                    case ERigid.eRigid:
                    case ERigid.eRigidLest:
                        // Between the limits the factor falls linearly with slenderness. For
                        // example, E/Fy = 580, so √(Fy/E) ≈ 0.0415, and a slenderness of 20 gives
                        // 1.415 - 0.74·20·0.0415 ≈ 0.80. Above the second limit the elastic form
                        // 0.69·E / (Fy·λ²) applies.
                        Factor = Slenderness > SecondLimit ? 0.69 * E / Fy / Slenderness.Sqr() : 1.415 - 0.74 * Slenderness * Math.Sqrt(Fy / E);
                        break;
                    case ERigid.eRigidLess:
                            // This case carries kc in both branches: √kc divides in the linear
                            // form and multiplies in the elastic form, matching the √kc-scaled
                            // limits.
                            Factor = Slenderness > SecondLimit ? 0.9 * E * (SqrtKc / Slenderness).Sqr() / Fy : 1.415 - 0.65 * Slenderness * Math.Sqrt(Fy / E) / SqrtKc;
                        break;
                    case ERigid.eRigidMore:
                        Factor = Slenderness > SecondLimit ? 0.53 * E / Fy / Slenderness.Sqr() : 1.34 - 0.76 * Slenderness * Math.Sqrt(Fy / E);
                        break;
                    case ERigid.eRigidMost:
                            Factor = Slenderness > SecondLimit ? 0.69 * E / Fy / Slenderness.Sqr() : 1.908 - 1.22 * Slenderness * Math.Sqrt(Fy / E);
                        break;
                }
            }

            return Factor;
        }

        /// <summary>
        /// Sections E5 and E6
        /// </summary>
        public double EquivalentEffectiveSlendernessRatioForAngles(double L, 
                                                                   ISteelLSection sectionL, 
                                                                   bool PlanarElement,
                                                                   bool ConnectedThroughWidth,
                                                                   out string Eqn)
        {
            // Eqn is the equation used to calculate.

            // Use the least radius of gyration unless the member is connected through its width.
            double KLr = ConnectedThroughWidth ? L / sectionL.Rrr : L / sectionL.Rtt;
            Eqn = "(Sec. E2)";

            double Lrp, UpperLimit, Factor;
            // Ratio of the longer leg to the shorter leg, always at least 1; it is used only for
            // the connected-through-width adjustment.
            double LongLegToShortLeg = Math.Max(sectionL.d, sectionL.b) / Math.Min(sectionL.d, sectionL.b);

            // Calculate KL/r for Equation E2-1
            if (PlanarElement)
            {
                // Planar members switch formula at KL/r = 80. For example, KL/r = 60 gives 72 + 45
                // = 117; KL/r = 100 gives 32 + 125 = 157. Factor and UpperLimit are kept for the
                // leg-ratio adjustment.
                Lrp = KLr <= 80 ? 72 + 0.75 * KLr : 32 + 1.25 * KLr;
                Eqn = KLr <= 80 ? "(E5-1)" : "(E5-2)";
                Factor = 4;
                UpperLimit = 0.95;
            }
            else
            {
                // Non-planar members switch formula at 75. For example, KL/r = 100 gives 45 + 100
                // = 145.
                Lrp = KLr <= 75 ? 60 + 0.8 * KLr : 45 + 1 * KLr;
                Eqn = KLr <= 75 ? "(E5-3)" : "(E5-4)";
                Factor = 6;
                UpperLimit = 0.82;
            }

            // If member is connected through its width
            if (ConnectedThroughWidth && LongLegToShortLeg > 1.0 + MathEx.ZERO && LongLegToShortLeg < 1.7 - MathEx.ZERO)
            {
                // Applied only for leg ratios strictly between 1 and 1.7. For example, a planar
                // member with ratio 1.5 adds 4·(2.25 - 1) = 5, and the result is then floored at
                // UpperLimit·L/RttP. Eqn keeps the E5 label chosen above.
                Lrp = Math.Max((Lrp + Factor * (LongLegToShortLeg.Sqr() - 1)), UpperLimit * L / sectionL.RttP);
            }

            return Lrp;
        }

        /// <summary>
        /// Sections E5 and E6
        /// </summary>
        public virtual double EquivalentEffectiveSlendernessRatioForBuiltUpSections(ISteelSection Section, double KL_r, 
                                                                            ISectionBuiltUpProperties BuiltUpProperties, 
                                                                            out string Eqn)
        {
            // Eqn is the equation used to calculate.

            Eqn = "(Sec. E2)";
            // A zero connector spacing A means no built-up modification: the input KL/r is
            // returned with the "(Sec. E2)" label.
            if (BuiltUpProperties.A.IsZero()) { return KL_r; }

            if (BuiltUpProperties.SnugTightBoltedConnectors)
            {
                Eqn = "(E6-1)";
                // Snug-tight case. For example, KL/r = 80 and a/ri = 30 give √(6400 + 900) ≈ 85.4.
                return Math.Sqrt(KL_r.Sqr() + (BuiltUpProperties.A / BuiltUpProperties.Ri).Sqr());
            }
            else
            {
                // The separation ratio is h/(2rib). With h/(2rib) = 1 the added
                // term is 0.41*(a/rib)^2.
                double SeparationRatio = BuiltUpProperties.H / 2 / BuiltUpProperties.Rib;
                Eqn = "(E6-2)";
                // For example, a separation ratio of 2 gives a coefficient of 0.82·4/5 = 0.656 on
                // (a/rib)², so a/rib = 20 adds 262.4 under the root.
                return Math.Sqrt(KL_r.Sqr() + 0.82 * (SeparationRatio.Sqr() / (1 + SeparationRatio.Sqr())) * 
                                 (BuiltUpProperties.A / BuiltUpProperties.Rib).Sqr());
            }
        }

        /// <summary>
        /// Base version never applies torsional buckling to angles; an override can change that.
        /// </summary>
        public virtual bool GetTorsionalBucklingApplyInAngles(ISteelSection Section)
        {
            return false;
        }

        public double TensionStrength(double MaterialFy, double Area)
        {
            return MaterialFy * Area;
        }

        /// <summary>
        /// Protected core shared by the virtual WebPlastificationFactorRpc. The Iyc and Iy
        /// arguments of that method are available only to overrides.
        /// </summary>
        protected double WebPlastificationFactorRpcEqn(double Mp, double Myc,
                                               double Lambda, double Lambdapw, double Lambdarw)
        {
            // Compact webs get Rpc = Mp/Myc directly. Noncompact webs interpolate linearly from
            // that value at Lambdapw down to 1 at Lambdarw. For example, Mp/Myc = 1.2 halfway
            // between the limits gives 1.1. The Min keeps the result from rising above Mp/Myc.
            double Rpc = Mp / Myc;

            //If Lambda <= Lambdapw the web is compact
            if (Lambda <= Lambdapw)
            { return Rpc; }

            //If Lambda > Lambdapw then the web is considered a non-compact web
            return Math.Min(Rpc - (Rpc - 1) * (Lambda - Lambdapw) / (Lambdarw - Lambdapw), Rpc);
        }

        /// <summary>
        /// Subtracts the ineffective area from both flanges, each with its parallel-axis term at (H
        /// - t)/2 and its own t²/12 term, then divides by H/2, so the centroid is taken at
        /// mid-depth. For example, I = 1000, H = 10, t = 1 and Are = 2 give (1000 - 81.33) / 5 ≈
        /// 183.7.
        /// </summary>
        public double BoxShapedEffeciveSectionModulus(double Inertia, double Height, double FlangeAreaReduction, double FlangeThickness)
        {
            return (Inertia - 2 * (FlangeAreaReduction * ((Height - FlangeThickness) / 2).Sqr() + 
                                    FlangeAreaReduction* (FlangeThickness).Sqr() / 12)) / (Height / 2);
        }

        /// <summary>
        /// b³·t/12, the inertia of one flange plate about the axis through its thickness. For
        /// example, b = 10 and t = 1 give 83.3.
        /// </summary>
        public double FlangeMomentOfInertiaAboutMinorAxis(double FlangeWidth, double FlangeThickness)
        {
            return FlangeWidth.Sqr() * FlangeWidth * FlangeThickness / 12;
        }

        /// <summary>
        /// Fy times the smaller section modulus of the two faces, so the face that yields first
        /// governs. PrincipalAxis selects the principal-axis moduli (names ending in P); otherwise
        /// the geometric-axis ones are used.
        /// </summary>
        public double YieldMoment(bool PrincipalAxis, bool MajorAxis, double Fy, ISteelSection Section)
        {
            if (PrincipalAxis)
            {
                return Fy * (MajorAxis ? Math.Min(Section.SrrPPos, Section.SrrPNeg) :
                                         Math.Min(Section.SttPPos, Section.SttPNeg));
            }
            return Fy * (MajorAxis ? Math.Min(Section.SrrPos, Section.SrrNeg) :
                                     Math.Min(Section.SttPos, Section.SttNeg));
        }

        /// <summary>
        /// When both values are nonzero the smaller one is used, for example (1.2, 1.5) gives 1.2.
        /// When one is zero the other is returned, for example (1.2, 0) gives 1.2.
        /// </summary>
        public double CbInPrincipalAxis(double Cbr, double Cbt)
        {
            // Choose the one that is different to zero
            return !Cbr.IsZero() && !Cbt.IsZero() ? Math.Min(Cbr, Cbt) : Math.Max(Cbr, Cbt);
        }

        public double FlexuralStress(double Moment, double SectionModulus)
        {
            return Moment / SectionModulus;
        }

        /// <summary>
        /// fmid2 is f0 when |fmid| is below the magnitude of the end average, and 2·fmid - f2
        /// otherwise. For example, f0 = -10, f2 = 10 and fmid = 0 give fmid2 = -10, so r = -1 and
        /// 1.75 + 1.05 + 0.3 = 3.1, capped at 2.3.
        /// </summary>
        public double CbAASHTO(double f0, double f2, double fmid)
        {
            // Based on AASCHTO 6.10.7.1
            double fmid2;
            if (Math.Abs(fmid) < Math.Abs((f0 + f2) / 2))
            {
                fmid2 = f0;
            }
            else
            {
                fmid2 = 2 * fmid - f2;
            }
            // Returns 1 when fmid/f2 ≥ 1 or when f2 is zero. For example, f0 = 0, f2 = 10 and fmid
            // = 5 pass this check with fmid2 = 0, giving 1.75.
            if (fmid / f2 >= 1 || f2.IsZero()) { return 1; }
            return Math.Min(1.75 - 1.05 * (fmid2 / f2) + 0.3 * (fmid2 / f2).Sqr(), 2.3);
        }

        public double RadiusOfGyrationOfCompressionFlange(ISteelSection Section, bool PositiveMoment)
        {
            double dc = Section.GetClearDistanceBetweenFlanges();     // Clear distante between flanges
            double dc_2 = Section.GetTwiceDistanceCentroidToInsideFaceCompressionFlange(PositiveMoment);

            double bfc = 0;   // flange compression width
            double tfc = 0;   // flange compression thickness
            Section.GetCompressionFlange(PositiveMoment, out bfc, out tfc);

            // SteelSection.tw = Overall web thickness
            double tw = Section.GetOverallWebThickness();

            double h = Section.GetFullNominalDepth();
            double hc = Section.GetDistanceBetweenFlangeCentroids();

            // Here Aw is the area ratio from RatioAw, formed with twice the
            // centroid-to-compression-flange distance as the web height.
            double Aw = RatioAw(dc_2, tw, bfc, tfc);

            // rt comes from √(12·(hc/h + Aw·dc²/(6·hc·h))), and the method returns bfc divided by
            // this value.
            double rt = Math.Sqrt(12 * (hc / h + Aw * dc * dc / (6 * hc * h)));

            return bfc / rt;
        }

        /// <summary>
        /// Based on Image F4.4 Spec.
        /// </summary>
        public double RadiusOfGyrationOfCompressionFlangeForIWithChannelCapSection(ISteelIWithChannelCapSection Section, bool PositiveMoment)
        {
            // The beam's own compression flange is always counted. The channel cap's inertia and
            // area are added only for positive moment, so negative moment uses the flange alone.
            double rt;
            double Ddc = Section.GetTwiceDistanceCentroidToInsideFaceCompressionFlange(PositiveMoment);

            // compression flange for moment and channel cap
            // (Wtf * Wbf^3) + (Ctw * (d - 2tf)^3 + Cbf * tf^3)
            // ---------------------------------------------
            //  12 * (b * tf + ttw * (d - 2tf))
            double feb3 = Section.Wtf * Math.Pow(Section.Wbf, 3) / 12;
            double feA = Section.Wtf * Section.Wbf;
            double CwebCubed = 0;
            double CwebA = 0;

            // The cap's terms are its web inertia about its mid-depth, plus, for each channel
            // flange, its own inertia and a term built from its area and its offset of half of (Cd
            // - Ctf).
            if (PositiveMoment)
            {
                CwebCubed = Section.Ctw * Math.Pow(Section.Cd - 2 * Section.Ctf, 3) / 12 + 2 * (Section.Cbf * Math.Pow(Section.Ctf, 3) / 12 +
                                                                                            Section.Cbf * Section.Ctf * 0.5 * (Section.Cd - Section.Ctf));
                CwebA = Section.Ctw * (Section.Cd - 2 * Section.Ctf) + 2 * (Section.Cbf * Section.Ctf);
            }

            // One third of the compressed web depth times the beam web thickness is added to the
            // area before the root is taken.
            rt = Math.Sqrt((feb3 + CwebCubed) / (feA + CwebA + 1.0 / 3.0 * Ddc * Section.Wtw));
            return rt;
        }

        /// <summary>
        /// Calculates the stress FL from the ratio of the tension and compression section moduli.
        /// </summary>
        public double CalculatedStressFL(double SrTension, double SrCompression, double Fy)
        {
            // For example, SrTension/SrCompression = 0.6 gives 0.6·Fy; 0.4 is raised to the floor
            // of 0.5·Fy; anything above 0.7 gives 0.7·Fy.
            if (SrTension / SrCompression <= 0.7) // Both in absolute value
            {
                return Math.Max(SrTension / SrCompression, 0.5) * Fy;
            }
            else
            {
                return 0.7 * Fy;
            }
        }

        /// <summary>
        /// Specifications F4-2 and F4-4 for elastic and inelastic lateral-torsional buckling.
        /// </summary>
        public double LateralTorsionalBucklingCriticalStressForI(double Cb, double E, double J, 
                                                                 double Sxc, double rt, double ho,
                                                                 double Lb)
        {
            // The elastic term Cb·π²·E / (Lb/rt)² is multiplied by √(1 +
            // 0.078·J/(Sxc·ho)·(Lb/rt)²). A torsional constant J of zero leaves the root at 1.
            return Cb * Math.Pow(Math.PI, 2) * E / (Lb / rt).Sqr() * Math.Sqrt(1 + 0.078 * J / (Sxc * ho) * (Lb / rt).Sqr());
        }

        /// <summary>
        /// Returns the square of a fixed constant, about 8.157, and does not depend on any input.
        /// </summary>
        public double TaperedLateralTorsionalBucklingInelasticLimit()
        {
            double kx = 2.855993321445266;
            return kx.Sqr();
        }

        /// <summary>
        /// FL/Fy. For example, FL = 35 and Fy = 50 give 0.7.
        /// </summary>
        public double TaperedLateralTorsionalBucklingElasticLimit(double FL, double Fy)
        {
            return FL / Fy;
        }

        /// <summary>
        /// Interpolates between Rpc·Myc and the stress FL. When π·√(Fy/Fe) equals 1.1 the fraction
        /// is 0, giving Cb·Rpg·Rpc·Myc. When Fe equals FL the fraction is 1, giving
        /// Cb·Rpg·Myc·FL/Fy. The Min caps the result at Rpg·Rpc·Myc.
        /// </summary>
        public double TaperedLateralTorsionalBucklingInelasticNominalMoment(double Cb, double Rpg, double Rpc, double Myc, double FL, 
                                                                    double Fy, double Fe)
        {
            // F5-3
            return Math.Min(Rpg * Rpc * Myc, Cb * Rpg * Rpc * Myc * (1 - (1 - FL / (Rpc * Fy)) * ((Math.PI * Math.Sqrt(Fy / Fe) - 1.1) / (Math.PI * Math.Sqrt(Fy / FL) - 1.1))));
        }

        public double TaperedLateralTorsionalBucklingElasticNominalMoment(ESlendernessClassification WebClassification,
                                                                          double Cb, double Rpg, double Rpc, double Fe, 
                                                                          double Sxc, double Myc)
        {
            // Compact and noncompact webs omit Rpg from both terms. Slender webs, and any other
            // classification, apply Rpg to the buckling term and to the Myc cap.
            switch (WebClassification)
            {
                case ESlendernessClassification.eClassCompact:
                case ESlendernessClassification.eClassNonCompact:
                    return Math.Min(Cb * Fe * Sxc, Rpc * Myc);
                case ESlendernessClassification.eClassSlender:
                default:
                    return Math.Min(Cb * Rpg * Fe * Sxc, Rpg * Myc);
            }
        }

        /// <summary>
        /// Spec. F4-7 determine the sign of the critical moment
        /// </summary>
        /// <returns>true if the flange in compression is the top.
        ///          false if the flange in compression is the bottom.</returns>
        public bool CriticalMomentSign(ISteelBuiltUpISection Section)
        {
            // compression flange.
            return Section.GetTwiceDistanceCentroidToInsideFaceCompressionFlange(true) / Section.GetTwiceDistancePlasticNeutralAxisToInsideFaceCompressionFlange(true) <
                   Section.GetTwiceDistanceCentroidToInsideFaceCompressionFlange(false) / Section.GetTwiceDistancePlasticNeutralAxisToInsideFaceCompressionFlange(false);
        }

        /// <summary>
        /// ChangeOfSign picks the compression flange: true for the top, false for the bottom, and
        /// CriticalMomentSign decides for the critical flange.
        /// </summary>
        public double CompactFactor(ISteelBuiltUpISection Section, ECompressionFlange CompressionFlange)
        {
            bool ChangeOfSign = false;
            switch (CompressionFlange)
            {
                case ECompressionFlange.eTopFlange: ChangeOfSign = true; break;
                case ECompressionFlange.eBottomFlange: ChangeOfSign = false; break;
                case ECompressionFlange.eCriticalFlange:
                default: ChangeOfSign = CriticalMomentSign(Section); break;
            }

            // The ratio of the two compression-flange distances is divided by (0.54·ZrrP / S -
            // 0.09)², where S is IrrP over d/2 + |Tgc|, so the ratio ZrrP/S is what drives the
            // denominator.
            return Section.GetTwiceDistanceCentroidToInsideFaceCompressionFlange(ChangeOfSign) /
                   Section.GetTwiceDistancePlasticNeutralAxisToInsideFaceCompressionFlange(ChangeOfSign)
                   / Math.Pow(0.54 * Section.ZrrP / (Section.IrrP / (Section.d / 2 + Math.Abs(Section.Tgc))) - 0.09, 2);
        }

        /// <summary>
        /// Base version ignores Iyc and Iy and uses the shared interpolation.
        /// </summary>
        public virtual double WebPlastificationFactorRpc(double Mp, double Myc,
                                               double Lambda, double Lambdapw, double Lambdarw, double Iyc, double Iy)
        {
            return WebPlastificationFactorRpcEqn(Mp, Myc, Lambda, Lambdapw, Lambdarw);
        }

        /// <summary>
        /// Base version returns the critical stress times the compression modulus; the other
        /// arguments are available to overrides.
        /// </summary>
        public virtual double NominalFlangeLocalBucklingOfTees(double Fcr, double Sxc, double Mp, double My, double Fy, double E, double Lambda, double Lambdapf, double Lambdarf)
        {
            return Fcr * Sxc;
        }

        /// <summary>
        /// Base version returns 0, which NominalFlexuralStrength treats as a limit state that does
        /// not apply.
        /// </summary>
        public virtual double NominalLocalBucklingOfTeeSteems(ISteelMaterial Material, ISteelSection Section,
                                                              bool IsPositiveMoment)
        {
            return 0;
        }

        /// <summary>
        /// Each limit state that is exactly zero within tolerance is skipped, and the rest are
        /// compared with Mp. For example, Mp = 500, LTB = 420, FLB = 0 and WLB = 450 give 420.
        /// All-zero limits return Mp.
        /// </summary>
        public virtual double NominalFlexuralStrength(double Mp, double LTB, double FLB, double LB, double LLB, double TFY, double WLB, double SLB)
        {
            double Min = Mp;
            Min = !LTB.IsZero() ? Math.Min(Min, LTB) : Min;
            Min = !FLB.IsZero() ? Math.Min(Min, FLB) : Min;
            Min = !LB.IsZero() ? Math.Min(Min, LB) : Min;
            Min = !LLB.IsZero() ? Math.Min(Min, LLB) : Min;
            Min = !TFY.IsZero() ? Math.Min(Min, TFY) : Min;
            Min = !WLB.IsZero() ? Math.Min(Min, WLB) : Min;
            Min = !SLB.IsZero() ? Math.Min(Min, SLB) : Min;

            return Min;
        }

        public double CompressionElasticSectionModulus(ISteelSection Section, double Mr, double Mt, bool IsPositiveMoment,
                                                       bool IsSingleAnglePrincipalAxis, bool IsCLT)
        {
            double Sxe = 0;

            double MrPrincipalAxis = 0, MtPrincipalAxis = 0;
            // Only angle (eL) sections get the special handling; every other shape takes the
            // principal-axis modulus for the sign of the moment.
            if (Section.Shape == ESteelSectionShape.eL)
            {
                if (IsSingleAnglePrincipalAxis)
                {
                    MathEx.RotateCoords(Mr, Mt, Section.AngleP, out MrPrincipalAxis, out MtPrincipalAxis);

                    // A rotated principal moment at or above -MathEx.ZERO uses the positive-face
                    // modulus.
                    Sxe = MrPrincipalAxis > -MathEx.ZERO ? Section.SrrPPos : Section.SrrPNeg;
                }

                // When Mt is zero this overrides any principal-axis choice with the geometric-axis
                // modulus. Equal-leg angles outside the IsCLT case are then cut to 80%. An angle
                // with Mt nonzero and no principal-axis option keeps Sxe = 0.
                if (Mt.IsZero())
                {
                    Sxe = IsPositiveMoment ? Section.SrrPos : Section.SrrNeg;       // The right modulus for compression is the negative one, however, the angle is not symmetric respect to any axis
                    ISteelLSection LSection = (ISteelLSection)Section;
                    
                    if (!IsCLT && (LSection.d - LSection.b).IsZero()) // The SLB Angle are on local axis  
                    {
                        Sxe = .8 * Sxe;
                    }
                }
            }
            else
            {
                Sxe = IsPositiveMoment ? Section.SrrPPos : Section.SrrPNeg;
            }

            return Sxe;
        }

        #region Slenderness and ratio b/t
        /// <summary>
        /// Given an ERigid value corresponding to the slenderness of a segment, the material
        /// yield strength and the material elasticity modulus, the function returns the
        /// slenderness/stress ratio for the segment.
        /// </summary>
        /// <param name="E">Material elasticity modulus</param>
        /// <param name="Fy">Material yield strength</param>
        /// <param name="Rigid">Slenderness ERign value for the segment</param>
        /// <returns>Slenderness/stress ratio for the segment.</returns>
        public double CompressionLimit(double E, double Fy, ERigid Rigid)
        {
            // For example, a table coefficient c with E/Fy = 580 gives c·24.08 for most ERigid
            // values, but c·580 for eRigidSlender, because of SlendernessStressRatio.
            return TableB41Compression[(int)Rigid] * SlendernessStressRatio(E, Fy, Rigid);
        }

        public double FlexureCompactLimit(double E, double Fy, ERigid Rigid)
        {
            // Column 0 of the flexure table gives the compact limit; FlexureNonCompactLimit reads
            // column 1.
            return TableB41Flexure[(int)Rigid, 0] * SlendernessStressRatio(E, Fy, Rigid);
        }

        public double FlexureNonCompactLimit(double E, double Fy, ERigid Rigid)
        {
            return TableB41Flexure[(int)Rigid, 1] * SlendernessStressRatio(E, Fy, Rigid);
        }

        /// <summary>
        /// Never returns eClassCompact. A slenderness equal to the limit, within tolerance, still
        /// counts as noncompact.
        /// </summary>
        public ESlendernessClassification CompressionClassification(double slenderness, double Limit)
        {
            return slenderness < Limit + MathEx.ZERO ? ESlendernessClassification.eClassNonCompact : ESlendernessClassification.eClassSlender;
        }

        /// <summary>
        /// For example, a slenderness of 9 with limits 9.15 and 24.1 is compact; 20 is noncompact;
        /// 30 is slender.
        /// </summary>
        public ESlendernessClassification FlexureClassification(double slenderness, double CompactLimit, double NonCompactLimit)
        {
            if (slenderness < CompactLimit + MathEx.ZERO) { return ESlendernessClassification.eClassCompact; }

            return slenderness < NonCompactLimit + MathEx.ZERO ? ESlendernessClassification.eClassNonCompact : ESlendernessClassification.eClassSlender;
        }


        /// <summary>
        /// Section B4.2
        /// </summary>
        public double EffectiveWidth(double b, double t, double f, double E, ERigid Rigid)
        {
            double w = b / t;

            double be = b;
            // Only the three listed ERigid values can reduce the width; every other value returns
            // b unchanged.
            switch (Rigid)
            {
                case ERigid.eRigidLeastAlt:
                    // For example, t = 0.5, E/f = 580 and w = 60 (b = 30) give 1.92·0.5·24.08 ≈
                    // 23.1 times (1 - 0.34·24.08/60) ≈ 0.864, so be ≈ 19.96. This applies only if
                    // w exceeds CompressionLimit, which is evaluated at f rather than Fy.
                    be = w > CompressionLimit(E, f, Rigid) ? Math.Min((1.92 * t * Math.Sqrt(E / f)) * (1 - 0.34 * Math.Sqrt(E / f) / w), b) : b;
                    break;
                case ERigid.eRigidAstAlt:
                case ERigid.eRigidLestAlt:
                    be = w > CompressionLimit(E, f, Rigid) ? Math.Min((1.92 * t * Math.Sqrt(E / f)) * (1 - 0.38 * Math.Sqrt(E / f) / w), b) : b;
                    break;
            }

            return be;
        }

        /// <summary>
        /// F4.2
        /// </summary>
        public double ModifiedWebSlenderness(ISteelBuiltUpISection Section, ECompressionFlange CompressionFlange)
        {
            // Twice the centroid-to-flange distance over tw, computed for each flange as the
            // compression flange.
            double WebTopLength = Section.GetTwiceDistanceCentroidToInsideFaceCompressionFlange(true) / Section.tw;
            double WebBotLength = Section.GetTwiceDistanceCentroidToInsideFaceCompressionFlange(false) / Section.tw;

            // eCriticalFlange, and any unlisted value, takes the larger of the two slenderness
            // values.
            switch (CompressionFlange)
            {
                case ECompressionFlange.eTopFlange:
                    return WebTopLength;
                case ECompressionFlange.eBottomFlange:
                    return WebBotLength;
                case ECompressionFlange.eCriticalFlange:
                default:
                    return Math.Max(WebTopLength, WebBotLength);
            }

        }
        #endregion
    }
}
