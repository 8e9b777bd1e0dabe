/*
 * Implements the CSA A23.3 concrete design rules that the generic design core calls through ICode.
 * It covers resistance factors, concrete modulus and tensile strength, density-based lambda
 * factors, bar spacing limits, tie spacing, and tension development lengths for straight and
 * hooked bars. Most methods are static and depend only on their arguments. The one instance exists
 * so that ICode consumers, and DesignerHelper's extension-distance calls, can reach the code
 * object. TensionDevelopmentFactors is the main path: it finds the concrete sections on either
 * side of a frame ratio and works out each bar's anchorage distances and transverse steel. It then
 * calls TensionDevelopmentLength, which dispatches on hook type, and returns the ratio of
 * available to required length for each bar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    ///   Provides general information and calculations related to the Canadian Standard CSA A23.3-10 for reinforced
    ///   concrete design (Canada).
    /// </summary>
    internal class CsaCode :
        ICode<CsaSpanSegmentData, CsaFrame, CsaConcreteSection, CsaRebarSection, CsaRebarSectionComponent,
            CsaIndividualRebarDesign, CsaIndividualRebarGroup, CsaTransverseRebarZone, CsaIndividualRebarSection,
            HookType>
    {
        /// <summary>
        /// The constructor is private, so the only CsaCode object is the static m_instance returned
        /// by Instance().
        /// </summary>
        private CsaCode()
        {
        }

        /// <summary>
        ///   Get the single instance of CsaCode.
        /// </summary>
        /// <returns>
        ///   The single instance of CsaCode.
        /// </returns>
        public static CsaCode Instance()
        {
            // m_instance is set by its static field initializer, so every call returns the same
            // object and never null.
            return m_instance;
        }

        /// <summary>
        /// This is a fixed 75 mm, whatever the member, section or bar.
        /// </summary>
        public double BarDetailingEndCover()
        {
            return 75.0 * CsaUnits.Millimeter;
        }

        /// <summary>
        ///   Calculate the minimum center spacing for a given maximum aggregate size and longitudinal rebar section.
        /// </summary>
        /// <param name="maxAggregateSize">
        ///   Maximum aggregate size.
        /// </param>
        /// <param name="rebarType">
        ///   The rebar type.
        /// </param>
        /// <returns>
        ///   Minimum center spacing.
        /// </returns>
        /// <see cref="CsaCode.MaxCenterSpacing"/>
        public static double MinCenterSpacing(double maxAggregateSize, CsaIndividualRebarSection rebarType)
        {
            // The variable holds the bar diameter, so the first term below is 1.4 bar diameters.
            double longitudinalBarSpacing = rebarType.Diameter;
            // Clear spacing is the largest of 1.4 bar diameters, 1.4 aggregate sizes and 30 mm,
            // and adding one diameter turns it into a center spacing. Example: a 25 mm bar with 20
            // mm aggregate gives max(35, 28, 30) = 35 mm clear, or 60 mm center to center.
            return Math.Max(Math.Max(1.4*longitudinalBarSpacing, 1.4*maxAggregateSize), 30.0*CsaUnits.Millimeter) +
                rebarType.Diameter;
        }

        /// <summary>
        /// A spacing limit applies only to columns. For them it is 500 mm clear plus one bar
        /// diameter, so a 25 mm bar gives 525 mm center to center.
        /// </summary>
        public static double MaxCenterSpacing(MemberType memberType, CsaIndividualRebarSection rebarType)
        {
            if (memberType == MemberType.Column)
            {
                return 500.0*CsaUnits.Millimeter + rebarType.Diameter;
            }
            // Positive infinity means no upper limit: any finite spacing compares below it.
            return double.PositiveInfinity;
        }

        /// <summary>
        ///   Calculate the modulus of elasticity.
        /// </summary>
        /// <param name="Fc">
        ///   Concrete cylinder compressive strength.
        /// </param>
        /// <param name="concreteDensity">
        ///   Concrete density.
        /// </param>
        /// <returns>
        ///   Modulus of Elasticity.
        /// </returns>
        public static double ModulusOfElasticity(double Fc, double concreteDensity)
        {
            // The base modulus is 3300·√f'c + 6900 in MPa, scaled by (density / 2300 kg/m³)^1.5.
            // Example: f'c = 30 MPa at 2300 kg/m³ gives 3300·5.477 + 6900 ≈ 24975 MPa. At 2000
            // kg/m³ the scale is 0.8696^1.5 ≈ 0.811, giving about 20250 MPa.
            return (3300.0*Math.Sqrt(Fc*CsaUnits.ToMPa) + 6900.0)*CsaUnits.MPa *
                Math.Pow(concreteDensity/(2300.0*CsaUnits.KilogramPerCubicMeter), 1.5);
        }

        /// <summary>
        ///   Calculate the <c>Phi_c</c> value for a given <see cref="DesignRule"/>.
        /// </summary>
        /// <param name="designRule">
        ///   <see cref="DesignRule"/> enumeration. 
        /// </param>
        /// <returns>
        ///   <c>Phi_c</c> value.
        /// </returns>
        public static double PhiC(DesignRule designRule)
        {
            // Service checks use an unreduced factor of 1.0, and every strength-type rule uses
            // 0.65.
            switch (designRule)
            {
                case DesignRule.ServiceDesign:
                    return 1.0;
                case DesignRule.MinimumDesign:
                case DesignRule.StrengthDesign:
                case DesignRule.DuctilityDesign:
                    return 0.65;
                default:
                    // Any design rule not listed gets the same 0.65 as strength design.
                    return 0.65;
            }
        }

        /// <summary>
        ///   Calculate the <c>Phi_s</c> value for a given <see cref="DesignRule"/>.
        /// </summary>
        /// <param name="designRule">
        ///   <see cref="DesignRule"/> enumeration. 
        /// </param>
        /// <returns>
        ///   <c>Phi_s</c> value.
        /// </returns>
        public static double PhiS(DesignRule designRule)
        {
            // This follows the same pattern as PhiC: 1.0 for service design and 0.85 for the other
            // listed rules and for any unlisted rule.
            switch (designRule)
            {
                case DesignRule.ServiceDesign:
                    return 1.0;
                case DesignRule.MinimumDesign:
                case DesignRule.StrengthDesign:
                case DesignRule.DuctilityDesign:
                    return 0.85;
                default:
                    return 0.85;
            }
        }

        /// <summary>
        ///   Calculate the maximum transverse rebar spacing for columns.
        /// </summary>
        /// <param name="concreteSection">
        ///   Concrete section.
        /// </param>
        /// <param name="minTransverseBarDiameter">
        ///   Minimum transverse hoop rebar diameter.
        /// </param>
        /// <param name="minLongitudinalBarDiameter">
        ///   Minimum longitudinal rebar diameter.
        /// </param>
        /// <returns>
        ///   Maximum transverse rebar spacing.
        /// </returns>
        public static double MaxTieSpacingForColumns(CsaConcreteSection concreteSection,
            double minTransverseBarDiameter,
            double minLongitudinalBarDiameter)
        {
            // FcMax is used, so the strongest concrete in the section decides whether the 0.75
            // reduction applies.
            double modificationFactor = 1.0;
            // The reduction applies only when FcMax is above 50 MPa beyond the standard
            // tolerances. Exactly 50 MPa keeps the factor at 1.0.
            if (
                !concreteSection.SectionProperties.FcMax.ToleranceLessThanOrEqualTo(50.0*CsaUnits.MPa,
                    Tolerances.StandardProportionalTol,
                    Tolerances.StandardAbsoluteTol))
            {
                modificationFactor = 0.75;
            }

            double minSectionDimension = concreteSection.SectionProperties.MinSectionDimension;
            // The limit is the smallest of the least section dimension, 48 tie diameters and 16
            // longitudinal bar diameters.
            minSectionDimension = Math.Min(minSectionDimension, 48.0*minTransverseBarDiameter);
            minSectionDimension = Math.Min(minSectionDimension, 16.0*minLongitudinalBarDiameter);

            // Example: a 400 mm minimum dimension with 10 mm ties and 25 mm bars gives min(400,
            // 480, 400) = 400 mm. With FcMax = 60 MPa the result drops to 300 mm.
            return minSectionDimension*modificationFactor;
        }

        /// <summary>
        ///   Calculate the directional flexural tension strength.
        /// </summary>
        /// <param name="Fc">
        ///   Concrete cylinder compressive strength.
        /// </param>
        /// <param name="concreteDensity">
        ///   Concrete density.
        /// </param>
        /// <returns>
        ///   Directional flexural tension strength.
        /// </returns>
        public static double FlexuralTensionStrength(double Fc, double concreteDensity)
        {
            // The result is 0.6·λ·√f'c in MPa. Example: f'c = 30 MPa in normal-density concrete
            // gives 0.6·1.0·5.477 ≈ 3.29 MPa. At 1800 kg/m³, λ = 0.75 gives about 2.46 MPa.
            return 0.6*LambdaFactor(concreteDensity)*Math.Sqrt(Fc*CsaUnits.ToMPa)*CsaUnits.MPa;
        }

        public static bool IsBelowLowDensityConcreteThreshold(double concreteDensity)
        {
            double concreteDensityThresholdStandard = 1850.0*CsaUnits.KilogramPerCubicMeter;
            // The absolute tolerance is 0.1% of the threshold, which is 1.85 kg/m³. The
            // proportional tolerance passed is zero, so only this absolute margin applies.
            double concreteDensityThresholdTolerance = 0.001*concreteDensityThresholdStandard;
            // The result is true only when the density fails the tolerant greater-or-equal test
            // against 1850 kg/m³.
            return !concreteDensity.ToleranceGreaterThanOrEqualTo(concreteDensityThresholdStandard, 0.0,
                concreteDensityThresholdTolerance);
        }

        public static bool IsBelowSemiLowDensityConcreteThreshold(double concreteDensity)
        {
            double concreteDensityThresholdStandard = 2150.0*CsaUnits.KilogramPerCubicMeter;
            double concreteDensityThresholdTolerance = 0.001*concreteDensityThresholdStandard;
            // This is the same test as the low-density one, against 2150 kg/m³ with a 2.15 kg/m³
            // absolute tolerance.
            return !concreteDensity.ToleranceGreaterThanOrEqualTo(concreteDensityThresholdStandard, 0.0,
                concreteDensityThresholdTolerance);
        }

        public static double LambdaFactor(double concreteDensity)
        {
            // The low threshold is checked first because any density below 1850 is also below
            // 2150. Reversing the checks would give 0.85 where 0.75 belongs. Example: 1800 → 0.75,
            // 2000 → 0.85, 2400 → 1.0.
            if (IsBelowLowDensityConcreteThreshold(concreteDensity))
            {
                return 0.75;
            }

            if (IsBelowSemiLowDensityConcreteThreshold(concreteDensity))
            {
                return 0.85;
            }

            return 1.0;
        }

        /// <summary>
        /// The required straight-bar tension development length is 1.15·(Fy/√f'c)·(Nc/B)·UnitAs, at
        /// least 300 mm. Nc combines the location, coating, density and bar-size factors, and B
        /// combines cover, spacing and transverse steel. A result of positive infinity means the
        /// bar cannot be developed, which TensionDevelopmentFactors turns into a factor of 0.
        /// </summary>
        public static double StraightTensionDevelopmentLength(CsaConcreteSection concreteSection,
            CsaIndividualRebarSection rebar,
            IPoint2D rebarLocation,
            double rebarCenterSpacing,
            double numBarsInPlane,
            double transverseBarDensity,
            double Fyt)
        {
            // FcMin is used, so the weakest concrete in the section governs bond.
            double Fc = concreteSection.SectionProperties.FcMin;
            double sqrtFc = Math.Sqrt(Fc*CsaUnits.ToMPa)*CsaUnits.MPa;
            // √f'c is capped at 8 MPa, so any f'c above 64 MPa is treated as 64 MPa.
            double cappedSqrtFc = Math.Min(sqrtFc, 8.0*CsaUnits.MPa);
            // A zero or negative strength returns infinity before the division by cappedSqrtFc
            // further down.
            if (cappedSqrtFc <= 0.0)
            {
                return double.PositiveInfinity;
            }

            double rebarLocationScale = 1.0;
            // The cover is measured from the bar center toward the bottom face and tells whether
            // there is a deep layer of concrete below the bar.
            double bottomCover = DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                CsaSpanAnalysis,
                CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                CsaTempFrameDesignSpecData,
                CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                CsaTempRebarDesignSpecData,
                IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                CsaResultName,
                StressStrainCurveType, DesignRule, CsaShapeType, HookType>.ConcreteCoverToBarCenter(concreteSection,
                    rebarLocation, SC.Cast(BarPosition.Bottom), true);
            if (
                !bottomCover.ToleranceLessThanOrEqualTo(300.0*CsaUnits.Millimeter, Tolerances.StandardProportionalTol,
                    Tolerances.StandardAbsoluteTol))
            {
                // Bars with more than 300 mm of concrete below them, beyond tolerance, get the 1.3
                // location factor. At exactly 300 mm the factor stays 1.0.
                rebarLocationScale = 1.3;
            }

            // Six bar diameters of clear spacing is one of the two conditions for the lower 1.2
            // epoxy factor.
            const double konSpacing = 6.0;
            double barDiameter = rebar.Diameter;
            double minClearConcreteCoverPerBar = DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                CsaSpanAnalysis,
                CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                CsaTempFrameDesignSpecData,
                CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                CsaTempRebarDesignSpecData,
                IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                CsaResultName,
                StressStrainCurveType, DesignRule, CsaShapeType, HookType>.MinConcreteCoverToBarCenter(concreteSection,
                    rebarLocation);
            // Subtracting half the bar diameter from the cover to the bar center gives the clear
            // cover. Zero or less means the bar breaks through the concrete surface, and the
            // method returns infinity.
            double halfMinClearConcreteCover = minClearConcreteCoverPerBar - barDiameter/2.0;
            if (halfMinClearConcreteCover <= 0.0)
            {
                return double.PositiveInfinity;
            }
            // The center spacing minus one diameter gives the clear distance between adjacent
            // bars. With a spacing of 0 passed in, this value is negative and the epoxy factor
            // falls to 1.5.
            double restCC = rebarCenterSpacing - barDiameter;
                // This is a little different from the equation but will work in most cases.
            double factorEpoxyCoating = 1.0;
            if (rebar.BarCoating == BarCoating.Epoxy)
            {
                // Epoxy bars get 1.2 only when the clear cover is at least 3 diameters and the
                // clear spacing is at least 6 diameters, both within tolerance. Otherwise they get
                // 1.5. Uncoated bars keep 1.0.
                if (halfMinClearConcreteCover.ToleranceGreaterThanOrEqualTo(3.0*barDiameter, Tolerances.StandardProportionalTol,
                    Tolerances.StandardAbsoluteTol) &&
                    restCC.ToleranceGreaterThanOrEqualTo(konSpacing*barDiameter, Tolerances.StandardProportionalTol,
                        Tolerances.StandardAbsoluteTol))
                {
                    factorEpoxyCoating = 1.2;
                }
                else
                {
                    factorEpoxyCoating = 1.5;
                }
            }

            // Example: a bar with more than 300 mm of concrete below it and epoxy at tight cover
            // gives 1.3·1.5 = 1.95, reduced here to 1.7.
            double locationCoatingScale = Math.Min(rebarLocationScale*factorEpoxyCoating, 1.7);
            // We limit locationCoatingScale to max 1.7 due to the formula below for Nc.

            double densityScale = 1.0;
            // WcMin is used, so the lightest concrete in the section sets the density factor.
            double avgWcMin = concreteSection.SectionProperties.WcMin;
            // Below 1850 kg/m³ the factor is 1.3, and below 2150 kg/m³ it is 1.2. The order
            // matters for the same reason as in LambdaFactor.
            if (IsBelowLowDensityConcreteThreshold(avgWcMin))
            {
                densityScale = 1.3;
            }
            else if (IsBelowSemiLowDensityConcreteThreshold(avgWcMin))
            {
                densityScale = 1.2;
            }

            double barScale = 1.0;
            // Bars up to 20 mm in diameter, inclusive, get the 0.8 size factor. Larger bars keep
            // 1.0.
            if (barDiameter <= 20.0*CsaUnits.Millimeter)
            {
                barScale = 0.8;
            }

            // Example: a 25 mm uncoated bottom bar in normal-density concrete gives Nc =
            // 1.0·1.0·1.0 = 1.0, while a 15 mm bar in the same place gives 0.8.
            double Nc = locationCoatingScale*densityScale*barScale;


            // The cover term is the smaller of the cover to the bar center and two thirds of the
            // center spacing. A spacing of 0 makes it 0, leaving only the transverse term.
            double A1 = Math.Min(minClearConcreteCoverPerBar, 2.0/3.0*rebarCenterSpacing);
            // The transverse steel contribution is shared among the bars in the plane. With no
            // transverse steel, density 0 makes this term 0.
            double A2 = transverseBarDensity*Fyt*CsaUnits.MPa/(10.5*numBarsInPlane);

            double B = A1 + A2;
            // B is capped at 2.5 diameters, so generous cover or ties beyond that no longer
            // shorten the length. If A1 and A2 are both 0, Nc/B becomes infinite and so does the
            // result.
            B = Math.Min(B, 2.5*barDiameter);

            double Fy = rebar.RebarMaterial.Fy;

            // Example: Fy = 400 MPa and f'c = 30 MPa with Nc = 1.0 and B = 60 mm give
            // 1.15·73.0·(1/60) ≈ 1.40, multiplied by rebar.UnitAs.
            double LdSt = 1.15*(Fy/cappedSqrtFc)*(Nc/B)*rebar.UnitAs;

            // A 300 mm minimum applies, and an infinite length stays infinite.
            return Math.Max(LdSt, 300.0*CsaUnits.Millimeter);
        }

        /// <summary>
        /// The hooked-bar tension development length is 100·d/√f'c scaled by Fy/400 and by the
        /// density, epoxy and side-cover factors. It is at least 8 diameters and at least 150 mm.
        /// TensionDevelopmentLength uses this for 90°, 135° and 180° hooks alike. hookPlane is the
        /// direction in which the hook is bent, and side cover is measured perpendicular to it.
        /// </summary>
        public static double Hook90TensionDevelopmentLength(CsaConcreteSection concreteSection,
            CsaIndividualRebarSection rebar,
            IPoint2D rebarLocation,
            IVector2D hookPlane)
        {
            // Like the straight-bar case, the weakest and lightest concrete in the section govern.
            double Fc = concreteSection.SectionProperties.FcMin;
            double Wc = concreteSection.SectionProperties.WcMin;
            double d = rebar.Diameter;
            double Fy = rebar.RebarMaterial.Fy;
            bool epoxyCoating = rebar.BarCoating == BarCoating.Epoxy;

            double sqrtFc = Math.Sqrt(Fc*CsaUnits.ToMPa)*CsaUnits.MPa;
            double cappedSqrtFc = Math.Min(sqrtFc, 8.0*CsaUnits.MPa);
            // √f'c is capped at 8 MPa as in the straight case. A non-positive strength returns
            // infinity before dividing.
            if (cappedSqrtFc <= 0)
            {
                return double.PositiveInfinity;
            }
            // This is the basic hook length in length units. Example: a 20 mm bar with f'c = 30
            // MPa gives 100·20/5.477 ≈ 365 mm.
            double A2 = 100.0*CsaUnits.MPa*d/cappedSqrtFc;
            // This scales for steel strength, so Fy = 400 MPa gives 1.0 and Fy = 500 MPa gives
            // 1.25.
            double A1 = Fy/(400.0*CsaUnits.MPa);

            double densityScale = 1.0;
            // The 1.3 factor here depends on low density concrete, not on bar location.
            if (IsBelowLowDensityConcreteThreshold(Wc))
            {
                densityScale = 1.3;
            }

            // Unlike the straight-bar case, epoxy always gives 1.2 here, with no cover or spacing
            // condition.
            double epoxyScale = epoxyCoating ? 1.2 : 1.0;

            double extensionScale = 1.0;

            // The cover of the CONCRETE that this bar is in
            IVector2D normHookPlane = hookPlane.NormalVectorCCW();
            // The cover is measured both ways along the normal to the hook plane, and the smaller
            // side governs.
            IVector2D negNormHookPlane = normHookPlane.Scaled(-1.0);

            double sideCoverVerticalEndPlane = DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                CsaSpanAnalysis,
                CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                CsaTempFrameDesignSpecData,
                CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                CsaTempRebarDesignSpecData,
                IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                CsaResultName,
                StressStrainCurveType, DesignRule, CsaShapeType, HookType>.ConcreteCoverToBarCenter(concreteSection,
                    rebarLocation, normHookPlane, false);
            double sideCoverHorizontalEndPlane = DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                CsaSpanAnalysis,
                CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                CsaTempFrameDesignSpecData,
                CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                CsaTempRebarDesignSpecData,
                IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                CsaResultName,
                StressStrainCurveType, DesignRule, CsaShapeType, HookType>.ConcreteCoverToBarCenter(concreteSection,
                    rebarLocation, negNormHookPlane, false);
            // Subtracting the bar radius from the smaller cover to the bar center gives the clear
            // side cover.
            double sideCoverVerticalEndPlaneNoBarRadius =
                Math.Min(sideCoverVerticalEndPlane, sideCoverHorizontalEndPlane) - d/2.0;

            if ((d <= 36.0*CsaUnits.Millimeter) &&
                sideCoverVerticalEndPlaneNoBarRadius.ToleranceGreaterThanOrEqualTo(60.0*CsaUnits.Millimeter,
                    Tolerances.StandardProportionalTol, Tolerances.StandardAbsoluteTol))
            {
                // The 0.7 reduction applies only to bars of 36 mm or less whose clear side cover
                // is at least 60 mm within tolerance. Example: the 365 mm base length above
                // becomes about 256 mm.
                extensionScale = 0.7;
            }

            // Negative clear side cover means the bar lies outside the concrete on that side, so
            // no hook length can develop it. This check returns infinity whatever extensionScale
            // was set to.
            if (sideCoverVerticalEndPlaneNoBarRadius < 0.0)
            {
                return double.PositiveInfinity;
            }

            double ldh = A2*A1*densityScale*epoxyScale*extensionScale;
            ldh = Math.Max(ldh, 8.0*d);
            // Example: the 20 mm bar gives max(256, 160, 150) ≈ 256 mm. A 10 mm bar with a short
            // computed length would be lifted to the 150 mm floor, because 8d is only 80 mm.
            ldh = Math.Max(ldh, 150.0*CsaUnits.Millimeter);

            return ldh;
        }

        /// <summary>
        /// The length is chosen from the hook type, given as an int. Hooked ends use the hook
        /// formula, anchored or continuous ends need no length, and straight or unrecognised types
        /// use the straight-bar formula.
        /// </summary>
        public static double TensionDevelopmentLength(int hookType, CsaConcreteSection concreteSection,
            BarPosition barPosition,
            CsaIndividualRebarSection rebar,
            IPoint2D rebarLocation,
            double rebarCenterSpacing,
            int numBarsInPlane, double transverseFy, double AsvDensity)
        {
            // Any int that matches no listed HookType value falls to the default branch and is
            // treated as straight.
            var ht = (HookType) hookType;
            switch (ht)
            {
                case HookType.Hook90:
                case HookType.Hook135:
                case HookType.Hook180:
                {
                    // The hook plane comes only from the bar position: vertical for top and bottom
                    // bars, horizontal for side bars.
                    IVector2D hookPlane = HookPlane(barPosition);
                    return Hook90TensionDevelopmentLength(concreteSection, rebar, rebarLocation, hookPlane);
                }
                case HookType.Anchor:
                case HookType.Continuous:
                    // A length of 0 makes TensionDevelopmentFactors give this end a factor of 1.0,
                    // meaning fully developed.
                    return 0.0;
                case HookType.Straight:
                default:
                    // transverseFy and AsvDensity are passed in the order the straight-bar method
                    // declares, density before yield strength.
                    return StraightTensionDevelopmentLength(concreteSection, rebar, rebarLocation, rebarCenterSpacing,
                        numBarsInPlane,
                        AsvDensity, transverseFy);
            }
        }

        /// <summary>
        /// For each bar geometry that spans frameRatio, this computes how fully the bar is
        /// developed there. The result is the available anchorage toward each end divided by the
        /// required length, the smaller side taken, capped at 1.0. Entries follow rebar.BarGeometry
        /// order with bars that miss the ratio skipped, and each lies between 0 and 1.
        /// layerIndexes, when given, holds one layer number per covering bar and sets how many bars
        /// share a plane.
        /// </summary>
        public List<double> TensionDevelopmentFactors(CsaFrame frame, CsaIndividualRebarGroup rebar,
            CsaTransverseRebarZone transverseZone,
            double requestedExtensionLength,
            double frameRatio, List<int> layerIndexes = null)
        {
            // The snapped ratio is used for every later lookup and comparison, so bars ending
            // exactly at a snapped point count as covering it.
            frameRatio = SpanRatioTools.SnapSpanRatio(frameRatio);

            int firstIndex, lastIndex;
            double firstDistance, lastDistance;
            // The section is looked up in both search directions, -1 and then 1. The returned span
            // indexes later pick the span lengths used as alignment tolerances.
            CsaConcreteSection firstSection = DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                CsaSpanAnalysis,
                CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                CsaTempFrameDesignSpecData,
                CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                CsaTempRebarDesignSpecData,
                IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                CsaResultName,
                StressStrainCurveType, DesignRule, CsaShapeType, HookType>.FindConcreteSection(frame, frameRatio, -1,
                    out firstIndex, out firstDistance);
            CsaConcreteSection lastSection = DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                CsaSpanAnalysis,
                CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                CsaTempFrameDesignSpecData,
                CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                CsaTempRebarDesignSpecData,
                IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                CsaResultName,
                StressStrainCurveType, DesignRule, CsaShapeType, HookType>.FindConcreteSection(frame, frameRatio, 1,
                    out lastIndex, out lastDistance);

            int rebarCount = rebar.BarCountAtFrameRatio(frameRatio);
            // The layer list must have exactly one entry per bar covering the ratio, otherwise it
            // throws. A null list skips the check, and rebarCount stays the total count at this
            // ratio.
            if ((layerIndexes != null) && (layerIndexes.Count != rebar.BarCountAtFrameRatio(frameRatio)))
            {
                throw new Exception("wrong list size for layerNumber in TensionDevelopmentFactors");
            }

            var tensionDevelopmentFactors = new List<double>();
            int outsideRebarCount = 0;
            for (int i = 0; i < rebar.BarGeometry.Count; i++)
            {
                var ig = SC.Cast(rebar.BarGeometry[i]);
                if (ig.StartRatio > frameRatio)
                {
                    // Bars starting after or ending before the ratio are counted, so later bars
                    // can still be matched to their layerIndexes entry.
                    ++outsideRebarCount;
                    continue;
                }

                if (ig.EndRatio < frameRatio)
                {
                    ++outsideRebarCount;
                    continue;
                }


                if (layerIndexes != null)
                {
                    // Subtracting the skipped bars maps the geometry index onto layerIndexes.
                    // rebarCount becomes the number of bars in this bar's layer. Example: layers
                    // [0,0,1] give 2 for the first two bars and 1 for the third.
                    int layer = layerIndexes[i - outsideRebarCount];
                    rebarCount = layerIndexes.Count(x => x == layer);
                }

                // This is how far the frame lets the bar extend from this location toward the
                // start, and toward the end in the call below. It is compared with the bar's
                // actual reach to tell whether the bar runs to the limit.
                double availableLeft = DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                    CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                    CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                    CsaSpanAnalysis,
                    CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                    CsaTempFrameDesignSpecData,
                    CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                    CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                    CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                    CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                    CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                    CsaTempRebarDesignSpecData,
                    IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                    CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                    CsaResultName,
                    StressStrainCurveType, DesignRule, CsaShapeType, HookType>.AvailableExtensionDistanceStart(frame,
                        ig.Location, frameRatio, Instance());
                double availableRight = DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                    CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                    CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                    CsaSpanAnalysis,
                    CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                    CsaTempFrameDesignSpecData,
                    CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                    CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                    CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                    CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                    CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                    CsaTempRebarDesignSpecData,
                    IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                    CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                    CsaResultName,
                    StressStrainCurveType, DesignRule, CsaShapeType, HookType>.AvailableExtensionDistanceEnd(frame,
                        ig.Location, frameRatio, Instance());
                // The bar's actual length from its start to the ratio, clamped at zero. The
                // right-hand value below measures from the ratio to the bar's end.
                double actualLeftDk = Math.Max(0.0, DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                    CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                    CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                    CsaSpanAnalysis,
                    CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                    CsaTempFrameDesignSpecData,
                    CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                    CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                    CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                    CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                    CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                    CsaTempRebarDesignSpecData,
                    IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                    CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                    CsaResultName,
                    StressStrainCurveType, DesignRule, CsaShapeType, HookType>.CalcFrameDistance(frame, ig.StartRatio,
                        frameRatio));
                double actualRightDk = Math.Max(0.0, DesignerHelper<CsaIndividualRebarDesign, CsaIndividualRebarGroup,
                    CsaIndividualRebarGeometry, CsaTransverseRebarZone, IInternalCsaFrameDesigner,
                    CsaFrameDesign, CsaSpanDesign, CsaSpanDesignSpec, CsaTempSpanDesignSpecData, CsaFrameAnalysis,
                    CsaSpanAnalysis,
                    CsaFrameForceSet, CsaFrameForce, CsaFrame, CsaSpan, CsaSpanSegment, CsaFrameDesignSpec,
                    CsaTempFrameDesignSpecData,
                    CsaCrossSectionDesigner, CsaCrossSectionDesign, CsaCrossSectionAnalysis,
                    CsaCrossSectionDesignRuleAnalysis, CsaCrossSectionForceSet, CsaCrossSectionForce, CsaConcreteSection,
                    CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection,
                    CsaRebarSectionComponent, CsaIndividualRebarSection, CsaRebarMaterial, CsaCrossSectionDesignSpec,
                    CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec,
                    CsaTempRebarDesignSpecData,
                    IInternalCsaDesignFunction, CsaCode, CsaBendingInfo, CsaError, CsaWarning, CsaCriterion,
                    CsaCriteria, BarPosition, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaAnalysisResult,
                    CsaResultName,
                    StressStrainCurveType, DesignRule, CsaShapeType, HookType>.CalcFrameDistance(frame, frameRatio,
                        ig.EndRatio));

                // The alignment tolerance is 0.1% of the relevant span length. Example: a 6000 mm
                // span allows 6 mm.
                double spanLeft = 1e-3*frame.Spans[firstIndex].SpanData.SpanLength;
                double spanRight = 1e-3*frame.Spans[lastIndex].SpanData.SpanLength;

                // A bar that already reaches as far as the frame allows on a side is treated as
                // aligned. No requested extension is demanded on that side.
                bool alignedLeft = actualLeftDk.ToleranceEquals(availableLeft, spanLeft);
                bool alignedRight = actualRightDk.ToleranceEquals(availableRight, spanRight);

                double availableLeftRequested = alignedLeft ? 0.0 : requestedExtensionLength;
                double availableRightRequested = alignedRight ? 0.0 : requestedExtensionLength;

                // If the bar falls short of the requested extension on a side that could have been
                // longer, it gets 0. RequestedExtensionLength in this class returns 0, so callers
                // using it never reach this branch.
                if ((actualLeftDk < availableLeftRequested) || (actualRightDk < availableRightRequested))
                {
                    // this can not happen if requestedExtensionLength is set to 0.0
                    tensionDevelopmentFactors.Add(0.0);
                    continue;
                }
                // The requested extension is deducted from the available anchorage only when it is
                // additive. RequestedExtensionAdditive returns false, so the distances stay as
                // computed.
                if (RequestedExtensionAdditive())
                {
                    actualLeftDk -= availableLeftRequested;
                    actualRightDk -= availableRightRequested;
                }


                // Just use the section at the location we have available
                if (!firstSection.SectionShape.Contains(ig.Location))
                {
                    // If a section lacks the bar location, the other section is used. Once
                    // firstSection has been replaced, the second check only reassigns lastSection
                    // to itself.
                    firstSection = lastSection;
                }

                if (!lastSection.SectionShape.Contains(ig.Location))
                {
                    lastSection = firstSection;
                }

                double minTransverseFy;
                double transverseBarDensity;
                // The transverse steel used is the zone's steel in the direction matching this bar
                // group's position. A null zone gives zero density and zero yield strength.
                CalcTransverseBarProperties(transverseZone, rebar.Position, out transverseBarDensity,
                    out minTransverseFy);

                // Find bar spacing - here we use all bar locations in each strand.
                List<double> barCenterSpacings = rebar.BarCenterSpacings().ToList();
                // Zero spacings are dropped and the smallest positive spacing is used. With none
                // left the spacing is 0, which reduces the straight-bar cover term to zero.
                barCenterSpacings = barCenterSpacings.FindAll(s => (s > 0.0));
                double rebarCenterSpacing = 0.0;
                if (barCenterSpacings.Count() > 0)
                {
                    rebarCenterSpacing = barCenterSpacings.Min();
                }

                // The start end uses the first section and the start hook, and the end side uses
                // the last section and the end hook.
                double leftDevLength = TensionDevelopmentLength((int) ig.StartHookType, firstSection, rebar.Position,
                    rebar.RebarType, ig.Location, rebarCenterSpacing, rebarCount, minTransverseFy,
                    transverseBarDensity);
                double rightDevLength = TensionDevelopmentLength((int) ig.EndHookType, lastSection, rebar.Position,
                    rebar.RebarType, ig.Location, rebarCenterSpacing, rebarCount, minTransverseFy,
                    transverseBarDensity);

                double leftFactor;

                // A required length of 0, as for anchored or continuous ends, counts as fully
                // developed. An infinite length gives actual/∞ = 0.
                if (leftDevLength <= 0.0)
                {
                    leftFactor = 1.0;
                }
                else
                {
                    leftFactor = actualLeftDk/leftDevLength;
                }

                double rightFactor;

                if (rightDevLength <= 0.0)
                {
                    rightFactor = 1.0;
                }
                else
                {
                    rightFactor = actualRightDk/rightDevLength;
                }

                var tensionDevelopmentFactor = Math.Min(leftFactor, rightFactor);
                // Example: 400 mm available on the left against 600 mm required gives 0.667, and
                // 900 mm on the right against 600 mm gives 1.5. The smaller value, 0.667, is kept,
                // and a bar well anchored on both sides is capped at 1.0.
                tensionDevelopmentFactor = Math.Min(tensionDevelopmentFactor, 1.0);

                tensionDevelopmentFactors.Add(tensionDevelopmentFactor);
            }

            return tensionDevelopmentFactors;
        }

        /// <summary>
        /// Top and bottom bars hook in the vertical (0,1) direction, and left and right bars in the
        /// horizontal (1,0) direction. Any other position falls through to the vertical default.
        /// </summary>
        public static IVector2D HookPlane(BarPosition barPosition)
        {
            switch (barPosition)
            {
                case BarPosition.Top:
                case BarPosition.Bottom:
                    return Create.Vector2D(0.0, 1.0);
                case BarPosition.Left:
                case BarPosition.Right:
                    return Create.Vector2D(1.0, 0.0);
            }

            return Create.Vector2D(0.0, 1.0);
        }

        public static void CalcTransverseBarProperties(CsaTransverseRebarZone transverseRebar, BarPosition barPosition,
            out double transverseDensity, out double transverseFy)
        {
            // The outputs are zeroed first so that every early return leaves them defined.
            transverseDensity = 0.0;
            transverseFy = 0.0;

            if (transverseRebar == null)
            {
                return;
            }
            // The yield strength comes from the zone's single transverse bar, whatever the
            // direction.
            transverseFy = transverseRebar.Rebar.RebarMaterial.Fy;

            switch (barPosition)
            {
                case BarPosition.Top:
                case BarPosition.Bottom:
                    // Top and bottom bars use the summed X-direction densities, and side bars the
                    // Y-direction ones. Any other position takes the smaller of the two sums.
                    transverseDensity = transverseRebar.AsvDensityX.Sum();
                    break;
                case BarPosition.Left:
                case BarPosition.Right:
                    transverseDensity = transverseRebar.AsvDensityY.Sum();
                    break;
                default:
                    transverseDensity = Math.Min(transverseRebar.AsvDensityX.Sum(), transverseRebar.AsvDensityY.Sum());
                    break;
            }
        }

        /// <summary>
        /// This works like the zone overload but reads a rebar section, whose X and Y transverse
        /// steel can differ in material. The yield strength is taken from the same direction as the
        /// density.
        /// </summary>
        public static void CalcTransverseBarProperties(CsaRebarSection rebarSection, BarPosition barPosition,
            out double transverseDensity, out double transverseFy)
        {
            transverseDensity = 0.0;
            transverseFy = 0.0;

            // If either direction has no transverse material, both outputs stay 0, even when the
            // direction the bar needs is present.
            if ((rebarSection.TransverseRebarMaterialX == null) || (rebarSection.TransverseRebarMaterialY == null))
            {
                return;
            }

            switch (barPosition)
            {
                case BarPosition.Top:
                case BarPosition.Bottom:
                    transverseFy = rebarSection.TransverseRebarMaterialX.RebarMaterial.Fy;
                    transverseDensity = rebarSection.TotalAsvDensityX;
                    break;
                case BarPosition.Left:
                case BarPosition.Right:
                    transverseFy = rebarSection.TransverseRebarMaterialY.RebarMaterial.Fy;
                    transverseDensity = rebarSection.TotalAsvDensityY;
                    break;
                default:
                    // For a position that is neither top, bottom, left nor right, each output
                    // takes the smaller of its X and Y values.
                    transverseFy = Math.Min(rebarSection.TransverseRebarMaterialX.RebarMaterial.Fy,
                        rebarSection.TransverseRebarMaterialY.RebarMaterial.Fy);
                    transverseDensity = Math.Min(rebarSection.TotalAsvDensityX, rebarSection.TotalAsvDensityY);
                    break;
            }
        }

        /// <summary>
        /// This is the ICode form for a bar in a rebar-section component. The bar at barIndex is
        /// located through BarLocations, and the component's minimum center spacing and total bar
        /// count serve as spacing and bars in plane.
        /// </summary>
        public double TensionDevelopmentLength(int hookType, CsaConcreteSection concreteSection,
            CsaRebarSection rebarSection, CsaRebarSectionComponent rebarSectionComponent, int barIndex)
        {
            double transverseDensity;
            double transverseFy;
            // The transverse steel is looked up from the owning rebar section for this component's
            // bar position before the static overload is called.
            CalcTransverseBarProperties(rebarSection, rebarSectionComponent.BarPosition, out transverseDensity,
                out transverseFy);
            return TensionDevelopmentLength(hookType, concreteSection, rebarSectionComponent.BarPosition,
                rebarSectionComponent.RebarType,
                rebarSectionComponent.BarLocations()[barIndex],
                rebarSectionComponent.MinCenterSpacing(), rebarSectionComponent.BarLocations().Count, transverseFy,
                transverseDensity);
        }

        public double RequestedExtensionLength(CsaConcreteSection concreteSection, CsaRebarSection rebarSection)
        {
            // This code never asks for extra extension, so TensionDevelopmentFactors needs no
            // minimum reach on either side.
            return 0;
        }

        public double RequestedExtensionLength(CsaConcreteSection concreteSection, CsaIndividualRebarDesign rebarDesign,
            double frameRatio)
        {
            // This is the per-design form and likewise returns no requested extension for any
            // frame ratio.
            return 0;
        }

        public bool RequestedExtensionAdditive()
        {
            // Returning false keeps requested extension out of the anchorage distances in
            // TensionDevelopmentFactors.
            return false;
        }

        /// <summary>
        /// The static initializer creates the single instance that Instance() returns and that
        /// TensionDevelopmentFactors passes to DesignerHelper.
        /// </summary>
        private static CsaCode m_instance = new CsaCode();
    }
}
