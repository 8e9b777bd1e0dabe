/*
 * Checks section ductility by comparing a neutral-axis depth ratio against a fixed limit and
 * packaging the outcome as a single design-rule analysis. The limit is supplied once at
 * construction and returned unchanged through NeutralAxisDepthRatioLimit, and the inherited base
 * class computes the ratio and calls GetAnalysis with it. Both the interaction surface and this
 * check use the strength stress-strain curve, and results are reported under criterion c10_5_2.
 */
using BiaxialInteraction.Surface;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10 {
    /// <summary>
    /// Class to perform ductility checks for CSA A23.3 - 2010 code.
    /// </summary>    
    internal class CsaDuctilityDesignFunction : DuctilityDesignFunction<CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaConcreteMaterial, CsaRebarSection, CsaRebarSectionComponent, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaIndividualRebarSection, CsaRebarMaterial, CsaSpanSegmentData, CsaSpanData, CsaFrameData, CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis, CsaAnalysisResult, CsaError, CsaWarning, CsaResultName, CsaCrossSectionForce, CsaCriterion, CsaCriteria, BarPosition, StressStrainCurveType, CsaShapeType, DesignRule>, IInternalCsaDesignFunction {
        /// <summary>
        /// Set only in the constructor, so every analysis produced by one instance reports against
        /// the same limit.
        /// </summary>
        private readonly double m_neutralAxisDepthRatioLimit;

        public CsaDuctilityDesignFunction(double neutralAxisDepthRatioLimit) {
            m_neutralAxisDepthRatioLimit = neutralAxisDepthRatioLimit;
        }
        /// <summary>
        /// Delegates to the shared CSA interaction calculator and passes CurveType, so the surface
        /// is built from the strength curve.
        /// </summary>
        public override InteractionSurface InteractionSurface(CsaConcreteSection concreteSection, CsaRebarSection rebarSection) {
            return CsaBiaxialInteractionCalculations.Instance().InteractionSurface(concreteSection, rebarSection, CurveType);
        }

        /// <summary>
        /// Gets the cross section analysis containing ductility check result.
        /// </summary>
        /// <param name="neutralAxisDepthRatio"></param>
        /// <param name="neutralAxisDepth"></param>
        /// <param name="effectiveDepth"></param>
        /// <param name="neutralAxisDepthRatioLimit"></param>
        /// <param name="criterion"></param>
        /// <param name="force"></param>
        /// <param name="includeEquation"></param>
        protected override CsaCrossSectionDesignRuleAnalysis GetAnalysis(double neutralAxisDepthRatio, double neutralAxisDepth, double effectiveDepth, double neutralAxisDepthRatioLimit, CsaCriterion criterion, CsaCrossSectionForce force, bool includeEquation) {
            var ret = new CsaCrossSectionDesignRuleAnalysis();

            // Both branches add one NeutralAxisDepthRatio result with zero as its lower bound and
            // the limit as its upper bound; the flag only decides whether the equation and report
            // text are attached.
            if (includeEquation) {
                var equationString = "c / d ≤ 700 / (700 + fy) (Eq. 10-5)";
                // Every value is formatted to two decimals. For example, depth 120, effective
                // depth 500, ratio 0.24 and limit 0.5 give "120.00 / 500.00 = 0.24 ≤ 0.50 (Eq.
                // 10-5)".
                var reportString = string.Format("{0:F2} / {1:F2} = {2:F2} ≤ {3:F2} (Eq. 10-5)", neutralAxisDepth, effectiveDepth, neutralAxisDepthRatio, neutralAxisDepthRatioLimit);
                var result = new CsaAnalysisResult(neutralAxisDepthRatio, 0, neutralAxisDepthRatioLimit, CriteriaType, force.Name, equationString, reportString);
                ret.AddResult(CsaResultName.NeutralAxisDepthRatio, result);
            } else {
                var result = new CsaAnalysisResult(neutralAxisDepthRatio, 0, neutralAxisDepthRatioLimit, CriteriaType, force.Name);
                ret.AddResult(CsaResultName.NeutralAxisDepthRatio, result);
            }

            // Marks the analysis as complete once its single result has been added.
            ret.FinishedBuilding();
            return ret;
        }

        /// <summary>
        /// Gets the design function criteria.
        /// </summary>
        /// <value>
        /// The design function criteria.
        /// </value>
        public override CsaCriterion CriteriaType {
            get { return CsaCriterion.c10_5_2; }
        }


        public override StressStrainCurveType CurveType {
            get { return StressStrainCurveType.Strength; }
        }

        public override double NeutralAxisDepthRatioLimit { get { return m_neutralAxisDepthRatioLimit; } }
    }
}
