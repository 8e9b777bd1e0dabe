/*
 * Checks the flexural and axial strength of a section for one critical force against a biaxial
 * interaction surface built with the strength curve. GetAnalysis turns the critical moment into a
 * signed value and takes its moment bounds from the two horizontal projected points found on the
 * surface. It also compares the negated axial force with the given axial capacity range. It then
 * checks that the surface's own ratio agrees with the two bounded results and records a
 * calculation error when they disagree. The criterion defaults to c10_1 but can be set per
 * instance.
 */
using System;
using System.Linq;

using BiaxialInteraction.Surface;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10 {
    internal class CsaFlexuralStrengthDesignFunction : FlexuralStrengthDesignFunction<CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection, CsaRebarSectionComponent, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaIndividualRebarSection, CsaRebarMaterial, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis, CsaAnalysisResult, CsaError, CsaWarning, CsaResultName, CsaCrossSectionForce, CsaCriterion, CsaCriteria, BarPosition, StressStrainCurveType, CsaShapeType, DesignRule>, IInternalCsaDesignFunction {
        /// <summary>
        /// Reported as CriteriaType on every result this instance builds.
        /// </summary>
        private readonly CsaCriterion m_criterion;

        public CsaFlexuralStrengthDesignFunction(CsaCriterion criterion = CsaCriterion.c10_1) {
            m_criterion = criterion;
        }

        /// <summary>
        ///The interaction surface of the cross section based on a design rule.
        /// </summary>
        /// <param name="concreteSection">The crossSection.</param>
        /// <param name="rebarSection">The rebar section.</param>
        /// <returns>The InteractionSurface.</returns>
        public override InteractionSurface InteractionSurface(CsaConcreteSection concreteSection, CsaRebarSection rebarSection) {
            return CsaBiaxialInteractionCalculations.Instance().InteractionSurface(concreteSection, rebarSection, CurveType);
        }

        /// <summary>
        /// Gets the design function criteria.
        /// </summary>
        /// <value>
        /// The design function criteria.
        /// </value>
        public override CsaCriterion CriteriaType {
            get { return m_criterion; }
        }

        public override StressStrainCurveType CurveType {
            get { return StressStrainCurveType.Strength; }
        }

        protected override CsaCrossSectionDesignRuleAnalysis GetAnalysis(CsaConcreteSection concreteSection, double minAxialCapacity, double maxAxialCapacity, ForceData criticalForce, ForceResult criticalForceResult, ForceResult opposingCriticalMomentResult, string forceName) {
            var ret = new CsaCrossSectionDesignRuleAnalysis();
            // The critical moment is multiplied by a sign factor derived from its angle Alpha, so
            // it can be compared with the signed bounds built below.
            var Mu = criticalForce.Mu * BiaxialInteractionCalculations<CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaCrossSectionForce, CsaRebarSection, CsaRebarSectionComponent, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaIndividualRebarSection, CsaRebarMaterial, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaCriteria, BarPosition, StressStrainCurveType, CsaShapeType>.SignFactorForAlphaAngle(criticalForce.Alpha);

            // These stay zero when either projected point is missing, which leaves a zero-width
            // moment range.
            double minOpposingMu = 0;
            double maxOpposingMu = 0;

            if (criticalForceResult.HorizontalProjectedPoint != null && opposingCriticalMomentResult.HorizontalProjectedPoint != null) {
                var muForMin = criticalForceResult.HorizontalProjectedPoint.Mu * BiaxialInteractionCalculations<CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaCrossSectionForce, CsaRebarSection, CsaRebarSectionComponent, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaIndividualRebarSection, CsaRebarMaterial, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaCriteria, BarPosition, StressStrainCurveType, CsaShapeType>.SignFactorForAlphaAngle(criticalForceResult.HorizontalProjectedPoint.Alpha);
                var muForMax = opposingCriticalMomentResult.HorizontalProjectedPoint.Mu * BiaxialInteractionCalculations<CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaCrossSectionForce, CsaRebarSection, CsaRebarSectionComponent, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaIndividualRebarSection, CsaRebarMaterial, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaCriteria, BarPosition, StressStrainCurveType, CsaShapeType>.SignFactorForAlphaAngle(opposingCriticalMomentResult.HorizontalProjectedPoint.Alpha);

                // The two signed moments can arrive in either order, so they are sorted into a
                // range. For example, 150 and -200 give bounds of -200 to 150.
                minOpposingMu = Math.Min(muForMin, muForMax);
                maxOpposingMu = Math.Max(muForMin, muForMax);
            }
            // The axial force is negated before it is compared with the axial capacity range.
            var P = -criticalForce.P;
            var res = new CsaAnalysisResult(Mu, minOpposingMu, maxOpposingMu, CriteriaType, forceName);
            var pRes = new CsaAnalysisResult(P, minAxialCapacity, maxAxialCapacity, CriteriaType, forceName);
            // A surface ratio of 1 or less means the force lies within capacity. A missing
            // projected point or a bounded result above 1 contradicts that, so it is flagged as a
            // calculation error while the computed bounds are kept.
            if (criticalForceResult.Ratio <= 1) {
                if (criticalForceResult.HorizontalProjectedPoint == null || opposingCriticalMomentResult.HorizontalProjectedPoint == null || res.DemandCapacityRatio > 1 || pRes.DemandCapacityRatio > 1) {
                    ret.AddError(CsaError.BiaxialInteractionCalculationError);
                }
            } else {
                // Outside the surface, both bounded results passing also contradicts the ratio. In
                // that case the results are rebuilt with zero bounds and the error is recorded.
                if (res.DemandCapacityRatio <= 1 && pRes.DemandCapacityRatio <= 1) {
                    res = new CsaAnalysisResult(Mu, 0, 0, CriteriaType, forceName);
                    pRes = new CsaAnalysisResult(P, 0, 0, CriteriaType, forceName);
                    ret.AddError(CsaError.BiaxialInteractionCalculationError);
                }
            }

            // Both results are added even when an error was recorded, under the flexure and axial
            // strength names.
            ret.AddResult(CsaResultName.FlexureStrength, res);
            ret.AddResult(CsaResultName.AxialStrength, pRes);
            ret.FinishedBuilding();
            return ret;
        }

    }
}
