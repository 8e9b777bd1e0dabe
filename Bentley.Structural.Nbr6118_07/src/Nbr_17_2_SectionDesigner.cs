/*
 * Designs and checks a concrete cross-section for strength under criterion c17_2_2 by handing the
 * work to NbrDesignerHelper. Design takes the forces one at a time, and each call sees the design
 * built so far; analysis checks all forces in one call.
 */
using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{

    internal class Nbr_17_2_SectionDesigner : NbrCrossSectionDesigner
    {
        public Nbr_17_2_SectionDesigner()
            : base(NbrCriterion.c17_2_2, 0, DesignRule.StrengthDesign)
        {

        }

        protected override NbrCrossSectionDesign InternalDesign(NbrConcreteSection concreteSection, NbrRebarSection fixedRebar, NbrCrossSectionDesign workingDesign, IList<NbrCrossSectionForce> forces, 
            NbrCrossSectionDesignSpec designSpec, NbrTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            NbrRebarSection modFixedRebar;
            // Without a working design the fixed rebar is used alone; otherwise the working
            // design's bars are added to it, so strength design counts both.
            if (workingDesign == null)
                modFixedRebar = fixedRebar;
            else
                modFixedRebar = SC.Cast(workingDesign.Rebar.WithOtherRebarAdded(fixedRebar));

            NbrCrossSectionDesign design = new NbrCrossSectionDesign();
            // Each force goes in its own one-element list and receives the accumulated design, so
            // later forces build on steel already added; an empty force list returns an empty
            // design.
            foreach (var force in forces)
            {
                var whichForce = new List<NbrCrossSectionForce>(1);
                whichForce.Add(force);

                NbrCrossSectionDesign forceDesign = NbrDesignerHelper.StrengthDesign(concreteSection, modFixedRebar, design, whichForce, designSpec, designData, NbrCriterion.c17_2_2);
                design = design.WithDesignAdded(forceDesign);
            }
            return design;
        }

        protected override NbrCrossSectionDesignRuleAnalysis InternalAnalyze(NbrConcreteSection concreteSection, NbrRebarSection rebar, IList<NbrCrossSectionForce> forces, double spanRatio,
            bool includeEquations)
        {
            return NbrDesignerHelper.StrengthCheck(concreteSection, rebar, forces, includeEquations, NbrCriterion.c17_2_2);
        }
    }
}
