using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Provides design capability for Clause 10.10.5 of CSA A23.3-10, Shrinkage and temperature reinforcement.
    /// </summary>
    /// <remarks>
    /// For IsDesignRuleMinimumDesign is true, this implementation distributes the reinforcement evenly, which has no effect on design/check results.
    /// This implementation does not do anything to honour the clauses immediately above 10.10.5 (for example spacing, or return-to-corner).
    /// The designer should consider distributing reinforcement as needed, or adding additional reinforcement as necessary, after the program has analyzed the shrinkage and temperature reinforcement.
    /// </remarks>
    internal class Csa_10_10_5_SectionDesigner : CsaCrossSectionDesigner
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public Csa_10_10_5_SectionDesigner()
            : base(CsaCriterion.c10_10_5, 0, DesignRule.MinimumDesign)
        {
        }

        /// <summary>
        /// Determines required area of shrinkage and temperature reinforcement required for a cross section.
        /// </summary>
        /// <param name="concreteSection">The concrete section portion of the shear wall, pier, or beam, or the slab/deck.</param>
        /// <param name="fixedRebar">Reinforcement at this cross section.  These bars should be treated as mandatory, and the design should add bars around these.</param>
        /// <param name="workingDesign">The working (current) reinforcement design for the cross section.  Bars added at this stage should be considered additive to the working design.  Can be null.  This will be null if the cross section already has area of reinforcement in compliance with the requirements of the clause being designed.</param>
        /// <param name="force">The forces acting at this cross section.</param>
        /// <param name="designSpec">The reinforcement design specification.</param>
        /// <param name="designData">The reinforcement data design specification.</param>
        /// <param name="spanRatio">The span ratio of the cross section. The span ratio is span / h, where h is the thickness/depth of the wall, pier, beam, or slab/deck.</param>
        /// <returns>The (additive to the working design) reinforcement required for this cross section.</returns>
        protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> force, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            // The minimum steel is 0.5% of the gross concrete area Ac; for Ac = 200000 mm², that
            // is 1000 mm².
            double min = 0.005 * concreteSection.SectionProperties.Ac;
            double fixedTotal = 0;
            // Fixed bars count toward the minimum, so only the shortfall is designed; a null
            // fixedRebar contributes nothing.
            if (fixedRebar != null)
            {
                foreach (CsaRebarSectionComponent component in fixedRebar.LongitudinalBars)
                    fixedTotal += component.AsDevTension;
            }
            double designTotal = 0;
            // Bars already in the working design also count, so this stage only adds what is still
            // missing.
            if (workingDesign != null)
            {
                foreach (CsaRebarSectionComponent component in workingDesign.Rebar.LongitudinalBars)
                    designTotal += component.AsDevTension;
            }
            // Existing steel is measured by AsDevTension, so bars credited with less developed
            // area count for less than their full area.
            min -= fixedTotal + designTotal;
            // When the existing steel already meets the minimum, the shortfall is clamped to zero
            // instead of going negative.
            min = Math.Max(min, 0);
            // there should be only one design spec for this clause
            List<int> indexes = designSpec.DesignGroupIndexes();
            // Only the first design group is used, so any further groups in the spec are ignored
            // by this clause.
            int index = indexes[0];
            List<IInternalCsaRebarDesignSpec> rebarDesignSpecs = designSpec.RebarDesignSpecs(index);
            // The shortfall is split evenly over the layers; 1000 mm² over 2 specs gives 500 mm²
            // each. An empty spec list would divide by zero.
            double eachArea = min / rebarDesignSpecs.Count;
            List<CsaRebarSectionComponent> allComponents = new List<CsaRebarSectionComponent>(rebarDesignSpecs.Count);
            foreach (IInternalCsaRebarDesignSpec rebarDesignSpec in rebarDesignSpecs)
            {
                int rebarIndex = designSpec.IndexForRebarDesignSpec(rebarDesignSpec);
                CsaTempRebarDesignSpecData tempRebarDesignSpecData = designData.RebarDesignSpecData(rebarIndex);
                // The same share is passed as both area arguments, and both are tagged with this
                // clause's criterion.
                allComponents.AddRange(rebarDesignSpec.CreateRebarSectionComponent(eachArea, new CsaCriteria(Criterion), eachArea, new CsaCriteria(Criterion), tempRebarDesignSpecData));
            }
            // The result holds only the added bars, which the caller adds to the working design.
            CsaRebarSection rebar = new CsaRebarSection(allComponents);
            return new CsaCrossSectionDesign(rebar);
        }

        /// <summary>
        /// Checks required area of shrinkage and temperature reinforcement required for a cross section.
        /// </summary>
        /// <param name="concreteSection">The concrete section portion of the shear wall, pier, or beam, or the slab/deck.</param>
        /// <param name="rebar">Reinforcement at this cross section.  The program will determine if this reinforcement complies with the design clause requirements.</param>
        /// <param name="force">The forces acting at this cross section.</param>
        /// <param name="spanRatio">The span ratio of the cross section. The span ratio is span / h, where h is the thickness/depth of the wall, pier, beam, or slab/deck.</param>
        /// <param name="includeEquations">true if equations are included in the results; otherwise false.</param>
        /// <returns>Information on the verification as it pertains to the design clause.</returns>
        protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> force, double spanRatio, bool includeEquations)
        {
            // The required area uses the same 0.5% of Ac as the design, so designed sections pass
            // this check.
            double required = 0.005 * concreteSection.SectionProperties.Ac;

            double actual = 0;
            // Every longitudinal bar counts toward the total, whatever clause placed it, and each
            // is credited by AsDevTension.
            List<CsaRebarSectionComponent> components = SC.Cast(rebar.LongitudinalBars.ToList());
            foreach (CsaRebarSectionComponent combo in components)
                actual += combo.AsDevTension;
            CsaCrossSectionDesignRuleAnalysis retval = new CsaCrossSectionDesignRuleAnalysis();
            CsaAnalysisResult result;
            if (includeEquations)
            {
                string equationDescription = "As / Ac ≥ 0.005 (10.10.5)";
                // The equation text shows As/Ac to three decimals, so it can be compared with
                // 0.005 directly.
                string equationResult = String.Format("{0:F2} / {1:F2} = {2:F3} ≥ 0.005", actual, concreteSection.SectionProperties.Ac, actual / concreteSection.SectionProperties.Ac);
                // The upper bound is infinity because this clause sets only a minimum area, with
                // no maximum.
                result = new CsaAnalysisResult(actual, required, double.PositiveInfinity, CsaCriterion.c10_10_5, null, equationDescription, equationResult);
            }
            else
                result = new CsaAnalysisResult(actual, required, double.PositiveInfinity, CsaCriterion.c10_10_5, null);
            retval.AddResult(CsaResultName.As, result);
            // The analysis is finished only after its single As result has been added.
            retval.FinishedBuilding();
            return retval;
        }
    }
}
