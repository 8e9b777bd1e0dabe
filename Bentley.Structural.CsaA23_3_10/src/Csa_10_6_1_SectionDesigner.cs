/*
 * Checks and designs longitudinal reinforcement for crack control under service loads, using the
 * z-factor rule for clause 10.6.1 (Eq. 10-6). The outer designer does no calculation of its own:
 * it hands a nested design function to CsaDesignerHelper.GenericDesign and GenericCheck. For each
 * force, that function finds the cracked equilibrium strain on the service curve.
 * calcStressSpacingParameters then derives the effective tension area per bar, the cover depth dc
 * and the highest bar stress, kept separately for epoxy-coated and uncoated bars. Those values
 * feed the allowable stress and z computations, which DesignRatio turns into one overstress number
 * and DesignCheck into reported results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;
using Bentley.Structural.GeometryApi1;

namespace Bentley.Structural.CsaA23_3_10
{
    // This is not a public class
    // 10.6.1
    internal class Csa_10_6_1_SectionDesigner : CsaCrossSectionDesigner
    {
        #region Constructors

        /// <summary>
        /// Registers this designer under criterion c10_6_1 as a service-design rule; the base class
        /// then dispatches to InternalDesign and InternalAnalyze.
        /// </summary>
        public Csa_10_6_1_SectionDesigner()
            : base(CsaCriterion.c10_6_1, 1, DesignRule.ServiceDesign)
        {
        }       

        #endregion

        #region Public Functions

        /// <summary>
        /// Designs one force at a time and merges each result into sectionDesign in force order; an
        /// empty forces list returns an empty design.
        /// </summary>
        protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar,
                                                            CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec,
                                                            CsaTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            var designFunction = new Csa_10_6_1_DesignFunction();
            // r is the fixed rebar plus the working design's rebar when a working design exists,
            // otherwise the fixed rebar alone.
            CsaRebarSection r = workingDesign == null ? fixedRebar : SC.Cast(workingDesign.Rebar.WithOtherRebarAdded(fixedRebar));
            CsaCrossSectionDesign sectionDesign = new CsaCrossSectionDesign();
            foreach (var force in forces)
            {
                // temp is rebuilt on every pass from the accumulated design, so bars added for an
                // earlier force are already present when the next force is designed.
                var temp = SC.Cast(sectionDesign.Rebar.WithOtherRebarAdded(r));
                var tempForces = new List<CsaCrossSectionForce>(1);
                tempForces.Add(force);
                sectionDesign = sectionDesign.WithDesignAdded(CsaDesignerHelper.GenericDesign(concreteSection, temp, tempForces,
                    designSpec, designData, designFunction));
            }
            return sectionDesign;
        }

        /// <summary>
        /// Analysis is not split per force here; GenericCheck receives the whole list and the same
        /// design function, whose DesignCheck builds the results.
        /// </summary>
        protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar,
            IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            var designFunction = new Csa_10_6_1_DesignFunction();
            return CsaDesignerHelper.GenericCheck(concreteSection, rebar, forces, designFunction, includeEquations);
        }

        #endregion

        #region Design Function

        /// <summary>
        /// Has no fields, so a new instance per call is equivalent to a shared one; the helpers
        /// call DesignRatio while designing and DesignCheck while analysing.
        /// </summary>
        internal class Csa_10_6_1_DesignFunction : IInternalCsaDesignFunction
        {
            /// <summary>
            /// Allowable z in N/mm is 30000 for interior exposure and 25000 for exterior or any
            /// other exposure, times 1.2 for epoxy-coated bars; e.g. interior epoxy gives 1.2 ×
            /// 30000 = 36000 N/mm.
            /// </summary>
            private double AllowableZFactor(ExposureType exposureType, Boolean epoxyCoated)
            {
                double fac = epoxyCoated ? 1.2 : 1.0;
                switch (exposureType)
                {
                    case ExposureType.Interior:
                        return fac * 30000.0 * CsaUnits.Newton / CsaUnits.Millimeter;
                    case ExposureType.Exterior:
                        return fac * 25000.0 * CsaUnits.Newton / CsaUnits.Millimeter;
                }
                return fac * 25000.0 * CsaUnits.Newton / CsaUnits.Millimeter;
            }

            /// <summary>
            /// z = fs · ∛(dc · A); e.g. fs 240 MPa, dc 60 mm, A 20000 mm² gives ∛1,200,000 ≈ 106.3
            /// mm and z ≈ 25500 N/mm. An infinite A, meaning no usable tension bar, yields an
            /// infinite z.
            /// </summary>
            private double CalculatedZFactor(double barStress, double dc, double A)
            {
                if (A == Double.PositiveInfinity)
                {
                    return Double.PositiveInfinity;
                }
                return barStress * Math.Pow(dc * A, 1.0 / 3.0);
            }

            /// <summary>
            /// Inverts Eq. 10-6 to get the allowable stress, e.g. 30000 / 106.3 ≈ 282 MPa. An
            /// infinite A gives 0, so any positive stress exceeds it. A zero dc or A, as set by the
            /// compression-only branch, gives an infinite limit.
            /// </summary>
            private double MaxBarStressForBarSpacingAndCrackControl(ExposureType exposureType, Boolean epoxyCoated, double A, double dc)
            {
                if (A == Double.PositiveInfinity)
                {
                    return 0.0;
                }
                if (dc <= 0.0 || A <= 0)
                {
                    return Double.PositiveInfinity;
                }
                return AllowableZFactor(exposureType, epoxyCoated) / Math.Pow(dc * A, 1.0 / 3.0);
            }

            /// <summary>
            /// Outputs, in order: the effective tension area per bar, the cover depth, then the
            /// highest epoxy and uncoated bar stresses. When designing is true, tension-side
            /// stresses use linear Es · strain instead of the service curve. A starts as the whole
            /// concrete area and minDc as the larger overall section dimension.
            /// </summary>
            private void calcStressSpacingParameters(CsaConcreteSection concreteSection, CsaRebarSection rebarSection, CrossSectionStrain sectionStrain, out double A, out double minDc,
                out double maxEpoxyRebarStress, out double maxUncoatedRebarStress, Boolean designing)
            {
                CsaConcreteSectionProperties cs = SC.Cast(concreteSection.SectionProperties);
                A = cs.Ac;
                minDc = Math.Max(cs.MaxY - cs.MinY, cs.MaxX - cs.MinX);
                // Negative infinity marks that no bar of that coating has been seen yet; it is
                // replaced before every return except the no-equilibrium one.
                maxEpoxyRebarStress = Double.NegativeInfinity;
                maxUncoatedRebarStress = Double.NegativeInfinity;
                // Without equilibrium both stresses become infinite, so both callers report an
                // exceedance, while A and minDc keep their whole-section starting values.
                if (!sectionStrain.HasEquilibrium)
                {
                    maxEpoxyRebarStress = Double.PositiveInfinity;
                    maxUncoatedRebarStress = Double.PositiveInfinity;
                    return;
                }
                double minConcreteStrain;
                double maxConcreteStrain;
                double minSectionDepth;
                double maxSectionDepth;
                sectionStrain.CalcMinMaxStrain(concreteSection.SectionShape, out minConcreteStrain, out maxConcreteStrain, out minSectionDepth, out maxSectionDepth);
                var bars = rebarSection.LongitudinalBars.ToList().Cast<CsaRebarSectionComponent>();
                // No positive concrete strain means no tension in the concrete. A and minDc are
                // zeroed so the allowable stress becomes infinite, only bar stresses are
                // collected, and a coating with no bars reports 0.
                if (maxConcreteStrain <= 0.0)
                {
                    A = 0;
                    minDc = 0;
                    foreach (var bar in bars)
                    {
                        Boolean epoxyCoated = bar.RebarType.BarCoating == BarCoating.Epoxy;
                        var curve = SC.Cast(bar.RebarType.RebarMaterial).GetStressStrainCurve(StressStrainCurveType.Service);
                        var barLocs = bar.BarLocations();
                        for (int j = 0; j < barLocs.Count; j++)
                        {
                            double As = bar.AsAtLocation(j, DevelopmentType.Tension);
                            // Locations with no tension-developed area are skipped in this loop
                            // and in both loops below.
                            if (As <= 0)
                                continue;
                            var barLoc = barLocs[j];
                            double strain = sectionStrain.Strain(barLoc);
                            CsaRebarMaterial writeBarMat = SC.Cast(bar.RebarType.RebarMaterial);
                            double stress = curve.Stress(strain);
                            if (epoxyCoated)
                            {
                                maxEpoxyRebarStress = Math.Max(maxEpoxyRebarStress, stress);
                            }
                            else
                            {
                                maxUncoatedRebarStress = Math.Max(maxUncoatedRebarStress, stress);
                            }
                        }
                    }
                    if (maxEpoxyRebarStress == Double.NegativeInfinity)
                    {
                        maxEpoxyRebarStress = 0.0;
                    }
                    if (maxUncoatedRebarStress == Double.NegativeInfinity)
                    {
                        maxUncoatedRebarStress = 0.0;
                    }
                    return;
                }
                CsaBendingInfo bendingInfo = new CsaBendingInfo(concreteSection, rebarSection, sectionStrain, CurveType);
                double sumAs = 0;
                double maxDia = 0;
                double maxBarSpacing = 0;
                double distDiff = 0;
                // When a neutral axis line exists, maxRebarDepth becomes the distance of
                // RebarTensionLocation from that line, so distDiff below compares two distances
                // from the same line.
                double maxRebarDepth = bendingInfo.MaxRebarDepth;
                ILineSegment2D neutralAxis = sectionStrain.NeutralAxisLine;
                if (neutralAxis != null)
                {
                    maxRebarDepth = neutralAxis.DistanceUnbounded(bendingInfo.RebarTensionLocation);
                }
                foreach (var bar in bars)
                {
                    Boolean epoxyCoated = bar.RebarType.BarCoating == BarCoating.Epoxy;
                    var curve = SC.Cast(bar.RebarType.RebarMaterial).GetStressStrainCurve(StressStrainCurveType.Service);
                    var barLocs = bar.BarLocations();
                    for (int j = 0; j < barLocs.Count; j++)
                    {
                        double As = bar.AsAtLocation(j, DevelopmentType.Tension);
                        if (As <= 0)
                            continue;
                        var barLoc = barLocs[j];
                        double strain = sectionStrain.Strain(barLoc);
                        CsaRebarMaterial writeBarMat = SC.Cast(bar.RebarType.RebarMaterial);
                        double stress;
                        if (designing)
                        {
                            stress = writeBarMat.Es * strain;
                        }
                        else
                        {
                            stress = curve.Stress(strain);
                        }
                        if (epoxyCoated)
                        {
                            maxEpoxyRebarStress = Math.Max(maxEpoxyRebarStress, stress);
                        }
                        else
                        {
                            maxUncoatedRebarStress = Math.Max(maxUncoatedRebarStress, stress);
                        }
                        // Stresses above were recorded for every bar with area, including
                        // compressed ones; only bars with positive strain add to the tension steel
                        // totals.
                        if (!(strain > 0))
                            continue;
                        // maxDia holds the largest single-bar area (UnitAs), so a later sumAs /
                        // maxDia counts bars in units of the largest bar.
                        maxDia = Math.Max(maxDia, bar.RebarType.UnitAs);
                        sumAs += As;
                        if (neutralAxis != null)
                        {
                            // barDepth is maxSectionDepth less this bar's distance from the
                            // neutral axis line. The smallest barDepth becomes minDc, and that
                            // bar's diameter and its distance beyond RebarTensionLocation are
                            // recorded alongside it.
                            double requiredDc = neutralAxis.DistanceUnbounded(barLoc);
                            double barDepth = maxSectionDepth - requiredDc;
                            if (barDepth < minDc)
                            {
                                minDc = barDepth;
                                maxBarSpacing = bar.RebarType.Diameter;
                                distDiff = requiredDc - maxRebarDepth;
                            }
                        }

                    }
                }
                // With no tensioned bar area, A and both stresses become infinite, so the
                // allowable stress is 0 and z is infinite.
                if (sumAs <= 0)
                {
                    A = Double.PositiveInfinity;
                    maxEpoxyRebarStress = Double.PositiveInfinity;
                    maxUncoatedRebarStress = Double.PositiveInfinity;
                    return;
                }
                // Caps dc at 50 mm plus half the diameter of the bar that set minDc. For a 20 mm
                // bar the cap is 60 mm, so a barDepth of 75 mm becomes a dc of 60 mm; if no bar
                // lowered minDc the cap is 50 mm.
                double offsetDc = 50.0 * CsaUnits.Millimeter + maxBarSpacing / 2.0;
                minDc = Math.Min(minDc, offsetDc);
                distDiff = Math.Max(distDiff, 0.0); // Needed so we don't include concrete above tension rebar
                // This is the half-width of the tension band, measured from RebarTensionLocation
                // perpendicular to the neutral axis.
                double offsetFromRebarLocation = distDiff + minDc;
                // Without a neutral axis line, A falls back to Ac over the equivalent bar count,
                // e.g. 120000 / (1500 / 500) = 40000 mm². dc becomes the difference of the
                // bendingInfo depths, which discards the cap above.
                if (neutralAxis == null)
                {
                    double nA = sumAs / maxDia;
                    A = cs.Ac / nA;
                    minDc = bendingInfo.MaxSectionDepth - bendingInfo.MaxRebarDepth;
                    return;
                }
                // Get the Area of Tension concrete as described in the PCA "Notes on ACI 318-08"
                // Using a line perpindicular to the neutral axis, we extend the line drawn by the neutral axis
                // By the dc to get the area of concrete around each bar
                IVector2D offsetVectorCCW = neutralAxis.UnitVectorCCW().Times(offsetFromRebarLocation);
                // These points sit on either side of RebarTensionLocation, so the band is twice
                // offsetFromRebarLocation wide.
                IPoint2D centerTopOffset = bendingInfo.RebarTensionLocation.Plus(offsetVectorCCW);
                IPoint2D centerBottomOffset = bendingInfo.RebarTensionLocation.Minus(offsetVectorCCW);
                // Calculate the max needed distance to complete the shape
                // -- Extend by max(x,y)
                double maxDist = Math.Max(cs.MaxX - cs.MinX, cs.MaxY - cs.MinY);
                IPoint2D topNeg = centerTopOffset.Plus(neutralAxis.UnitVector().Scaled(-maxDist));
                IPoint2D topPos = centerTopOffset.Plus(neutralAxis.UnitVector().Scaled(maxDist));
                IPoint2D bottomPos = centerBottomOffset.Plus(neutralAxis.UnitVector().Scaled(maxDist));
                IPoint2D bottomNeg = centerBottomOffset.Plus(neutralAxis.UnitVector().Scaled(-maxDist));
                IPoint2D[] ptArray = { topNeg, topPos, bottomPos, bottomNeg };
                IShape2D ts = Create.Polygon2D(ptArray);
                IShape2D ats = concreteSection.SectionShape.Intersection(ts);
                // If the intersection returns null, the whole section area is used as the tension
                // area.
                if (ats == null)
                {
                    ats = concreteSection.SectionShape;
                }
                double tensionArea = ats.Area();

                // The second pass counts only bars that are in tension and lie inside the clipped
                // band.
                double sumTenAs = 0.0;
                double maxTenDia = 0.0;
                // Get the number of tension bars for the spacing
                foreach (var bar in bars)
                {
                    var barLocs = bar.BarLocations();
                    for (int j = 0; j < barLocs.Count; j++)
                    {
                        double As = bar.AsAtLocation(j, DevelopmentType.Tension);
                        if (As <= 0)
                            continue;
                        var barLoc = barLocs[j];
                        double strain = sectionStrain.Strain(barLoc);
                        if (!(strain > 0) || !ats.Contains(barLoc))
                            continue;
                        maxTenDia = Math.Max(maxTenDia, bar.RebarType.UnitAs);
                        sumTenAs += As;
                    }
                }
                // E.g. tension bars of 500 + 500 + 300 mm² with the largest 500 give 2.6 bars, and
                // a 60000 mm² band gives A ≈ 23077 mm².
                double nTensionBars = sumTenAs / maxTenDia;
                // When no counted bar lies in the band, A becomes infinite while the stresses
                // found above are kept.
                if (nTensionBars <= 0)
                {
                    A = Double.PositiveInfinity;
                    return;
                }
                A = tensionArea / nTensionBars;
                // If neither coating was seen, both stresses become infinite. If only one was
                // seen, the other becomes 0 so it never governs.
                if (maxEpoxyRebarStress == Double.NegativeInfinity && maxUncoatedRebarStress == Double.NegativeInfinity)
                {
                    maxEpoxyRebarStress = Double.PositiveInfinity;
                    maxUncoatedRebarStress = Double.PositiveInfinity;
                    return;
                }
                if (maxEpoxyRebarStress == Double.NegativeInfinity)
                {
                    maxEpoxyRebarStress = 0.0;
                }
                if (maxUncoatedRebarStress == Double.NegativeInfinity)
                {
                    maxUncoatedRebarStress = 0.0;
                }
            }

            #region Cracking

            /// <summary>
            /// Returns the worst ratio over all forces, stops at the first infinite ratio, and
            /// returns negative infinity for an empty list.
            /// </summary>
            public double DesignRatio(CsaConcreteSection concreteSection, CsaRebarSection rebarSection, IList<CsaCrossSectionForce> sectionForces)
            {
                double maxRatio = Double.NegativeInfinity;
                foreach (CsaCrossSectionForce force in sectionForces)
                {
                    double r = DesignRatio(concreteSection, rebarSection, force);
                    if (r == Double.PositiveInfinity)
                    {
                        return r;
                    }
                    maxRatio = Math.Max(maxRatio, r);
                }
                return maxRatio;
            }

            public double DesignRatio(CsaConcreteSection concreteSection, CsaRebarSection rebarSection, CsaCrossSectionForce sectionForce)
            {
                // Without equilibrium under the service curve, the ratio is infinite.
                CrossSectionStrain cs = CsaDesignerHelper.CrackedEquilibriumStrain(concreteSection, rebarSection, sectionForce, CurveType);
                if (!cs.HasEquilibrium)
                {
                    return Double.PositiveInfinity;
                }
                double minStrain, maxStrain;
                cs.CalcMinMaxStrain(concreteSection.SectionShape, out minStrain, out maxStrain);
                // No positive strain anywhere means nothing to control, so the ratio is 0.
                if (maxStrain <= 0)
                {
                    return 0.0;
                }
                // Tension with no rebar at all cannot be controlled, so the ratio is infinite.
                if (!rebarSection.HasRebar)
                {
                    return Double.PositiveInfinity;
                }
                // 10.6.1
                double dc;
                double A;
                double epoxyZFactor;
                double uncoatedZFactor;
                // The local dc receives the area per bar, the local A the cover depth, and the
                // ...ZFactor locals the highest bar stresses from linear Es · strain. The helpers
                // take their parameters in this same order.
                calcStressSpacingParameters(concreteSection, rebarSection, cs, out dc, out A, out epoxyZFactor, out uncoatedZFactor, true);
                double epoxyCoatMaxStress = MaxBarStressForBarSpacingAndCrackControl(concreteSection.SpanSegmentData.Exposure, true, dc, A);
                double uncoatedMaxStress = MaxBarStressForBarSpacingAndCrackControl(concreteSection.SpanSegmentData.Exposure, false, dc, A);
                // Counts overstress in 0.1 MPa steps, e.g. a 300 MPa stress against an allowable
                // 282.3 MPa gives about 177. A negative ratio means below the allowable; a coating
                // with no bars has stress 0, so the other coating governs.
                double dX = 0.1 * CsaUnits.MPa; // Steel stress step
                double epoxyOverStressRatio = (epoxyZFactor - epoxyCoatMaxStress) / dX;
                double uncoatedOverStressRatio = (uncoatedZFactor - uncoatedMaxStress) / dX;
                return Math.Max(epoxyOverStressRatio, uncoatedOverStressRatio);
            }
            #endregion

            #region Analysis and Design

            /// <summary>
            /// Merges the per-force analyses; an empty list returns an empty analysis.
            /// </summary>
            public CsaCrossSectionDesignRuleAnalysis DesignCheck(CsaConcreteSection concreteSection, CsaRebarSection rebarSection, IList<CsaCrossSectionForce> sectionForces, bool includeEquations)
            {
                CsaCrossSectionDesignRuleAnalysis designResults = new CsaCrossSectionDesignRuleAnalysis();
                foreach (CsaCrossSectionForce force in sectionForces)
                {
                    CsaCrossSectionDesignRuleAnalysis forceResults = DesignCheck(concreteSection, rebarSection, force, includeEquations);
                    designResults = designResults.WithAnalysisIncorporated(forceResults);
                }
                return designResults;
            }

            public CsaCrossSectionDesignRuleAnalysis DesignCheck(CsaConcreteSection concreteSection, CsaRebarSection rebarSection, CsaCrossSectionForce sectionForce, bool includeEquations)
            {
                CsaCrossSectionDesignRuleAnalysis designResults = new CsaCrossSectionDesignRuleAnalysis();
                // Unlike DesignRatio, this does not stop early for missing equilibrium, no tension
                // or no rebar. calcStressSpacingParameters covers those cases with infinities and
                // zeros, using service-curve stresses because designing is false.
                CrossSectionStrain cs = CsaDesignerHelper.CrackedEquilibriumStrain(concreteSection, rebarSection, sectionForce, CurveType);
                // 10.6.1
                double dc;
                double A;
                double epoxyStress;
                double uncoatedStress;
                // Same output order as in DesignRatio: the local dc holds the area per bar and the
                // local A holds the cover depth.
                calcStressSpacingParameters(concreteSection, rebarSection, cs, out dc, out A, out epoxyStress, out uncoatedStress, false);
                double epoxyCoatMaxStress = MaxBarStressForBarSpacingAndCrackControl(concreteSection.SpanSegmentData.Exposure, true, dc, A);
                double uncoatedMaxStress = MaxBarStressForBarSpacingAndCrackControl(concreteSection.SpanSegmentData.Exposure, false, dc, A);
                // An infinite area per bar gives an infinite z; the compression-only zeros give a
                // z of 0.
                double epoxyZFactor = CalculatedZFactor(epoxyStress, A, dc);
                double uncoatedZFactor = CalculatedZFactor(uncoatedStress, A, dc);
                double allowableEpoxyZFactor = AllowableZFactor(concreteSection.SpanSegmentData.Exposure, true);
                double allowableUncoatedZFactor = AllowableZFactor(concreteSection.SpanSegmentData.Exposure, false);
                // Epoxy results are reported only when an epoxy bar carries positive stress.
                if (epoxyStress > 0.0)
                {
                    CsaAnalysisResult maxStressResult = new CsaAnalysisResult(epoxyStress, Double.NegativeInfinity,
                        epoxyCoatMaxStress, CsaCriterion.c10_6_1, sectionForce.Name);
                    designResults.AddResult(CsaResultName.RebarStress, maxStressResult);
                    CsaAnalysisResult zFactorResult = null;
                    if (includeEquations)
                    {
                        string algebraicEq = "z = fs · ∛ (dc · A) (Eq. 10-6)";
                        // Prints the stress, then the local A (cover depth) and the local dc (area
                        // per bar), matching the dc · A order of the algebraic form.
                        string arithmeticEq = String.Format("z = {0:F2} · ∛ ({1:F2} · {2:F2}) = {3:F1} (Eq. 10-6)", epoxyStress, A, dc, epoxyZFactor);
                        zFactorResult = new CsaAnalysisResult(epoxyZFactor, Double.NegativeInfinity, allowableEpoxyZFactor, CsaCriterion.c10_6_1, sectionForce.Name, algebraicEq, arithmeticEq);
                    }
                    else
                    {
                        zFactorResult = new CsaAnalysisResult(epoxyZFactor, Double.NegativeInfinity, allowableEpoxyZFactor, CsaCriterion.c10_6_1, sectionForce.Name);
                    }
                    designResults.AddResult(CsaResultName.ZFactor, zFactorResult);
                }
                // Uncoated results are reported when their stress is positive or no epoxy result
                // was added. Each force therefore adds at least one stress result and one z
                // result, and both sets appear when both coatings are stressed.
                if (epoxyStress <= 0.0 || uncoatedStress > 0.0)
                {
                    CsaAnalysisResult maxStressResult = new CsaAnalysisResult(uncoatedStress, Double.NegativeInfinity,
                        uncoatedMaxStress, CsaCriterion.c10_6_1, sectionForce.Name);
                    designResults.AddResult(CsaResultName.RebarStress, maxStressResult);
                    CsaAnalysisResult zFactorResult = null;
                    if (includeEquations)
                    {
                        string algebraicEq = "z = fs · ∛ (dc · A) (Eq. 10-6)";
                        string arithmeticEq = String.Format("z = {0:F2} · ∛ ({1:F2} · {2:F2}) = {3:F1} (Eq. 10-6)", uncoatedStress, A, dc, uncoatedZFactor);
                        zFactorResult = new CsaAnalysisResult(uncoatedZFactor, Double.NegativeInfinity, allowableUncoatedZFactor, CsaCriterion.c10_6_1, sectionForce.Name, algebraicEq, arithmeticEq);
                    }
                    else
                    {
                        zFactorResult = new CsaAnalysisResult(uncoatedZFactor, Double.NegativeInfinity, allowableUncoatedZFactor, CsaCriterion.c10_6_1, sectionForce.Name);
                    }
                    designResults.AddResult(CsaResultName.ZFactor, zFactorResult);
                }
                return designResults;
            }

            #endregion

            /// <summary>
            /// The criterion type of the design function
            /// </summary>
            public CsaCriterion CriteriaType
            {
                get { return CsaCriterion.c10_6_1; }
            }

            /// <summary>
            /// The type of stress-strain curve the function uses.
            /// </summary>
            public StressStrainCurveType CurveType
            {
                // Both CrackedEquilibriumStrain and CsaBendingInfo receive this curve, so every
                // strain in this function is service-level.
                get { return StressStrainCurveType.Service; }
            }
        }

        #endregion
    }
}
