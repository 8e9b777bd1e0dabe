using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Provides design capability for Clause 10.1 of CSA A23.3-10, General.
    /// </summary>
    internal class Csa_10_1_SectionDesigner : CsaCrossSectionDesigner
    {
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public Csa_10_1_SectionDesigner()
            : base(CsaCriterion.c10_1, 1, DesignRule.StrengthDesign)
        {
        }

        /// <summary>
        /// Determines required additional reinforcement needed for a cross section.
        /// </summary>
        /// <param name="concreteSection">The concrete section portion of the shear wall, pier, or beam, or the slab/deck.</param>
        /// <param name="fixedRebar">Reinforcement at this cross section.  These bars should be treated as mandatory, and the design should add bars around these.</param>
        /// <param name="workingDesign">The working (current) reinforcement design for the cross section.  Bars added at this stage should be considered additive to the working design.  Can be null.  For example, if a cross section already has area of reinforcement in compliance with the requirements of the clause being designed, this parameter will be null.</param>
        /// <param name="forces">The forces acting at this cross section.</param>
        /// <param name="designSpec">The reinforcement design specification.</param>
        /// <param name="designData">The reinforcement data design specification.</param>
        /// <param name="spanRatio">The span ratio of the cross section. The span ratio is span / h, where h is the thickness/depth of the wall, pier, beam, or slab/deck.</param>
        /// <returns>The (additive to the working design) reinforcement required for this cross section.</returns>
        protected override CsaCrossSectionDesign InternalDesign(CsaConcreteSection concreteSection, CsaRebarSection fixedRebar, CsaCrossSectionDesign workingDesign, IList<CsaCrossSectionForce> forces, CsaCrossSectionDesignSpec designSpec, CsaTempCrossSectionDesignSpecData designData, double spanRatio)
        {
            // Strength design starts from all the steel already present, so the fixed bars and the
            // working design are combined first.
            CsaRebarSection rebar;
            // A null working design means the fixed bars alone make up the starting steel.
            if (workingDesign == null)
                rebar = fixedRebar;
            else
                rebar = SC.Cast(workingDesign.Rebar.WithOtherRebarAdded(fixedRebar));

            CsaCrossSectionDesign retval = new CsaCrossSectionDesign();
            // Each load case is designed on its own rather than as one combined set of forces.
            foreach (CsaCrossSectionForce force in forces)
            {
                List<CsaCrossSectionForce> tempForces = new List<CsaCrossSectionForce>(1);
                tempForces.Add(force);
                // Passing the steel added so far lets each later load case build on the earlier
                // ones, so only the extra steel it still needs is added. The result can depend on
                // the order of the load cases.
                CsaCrossSectionDesign newDesign = CsaDesignerHelper.StrengthDesign(concreteSection, rebar, retval, tempForces, designSpec, designData, CsaCriterion.c10_1);
                // The returned design collects the steel added for every load case, on top of the
                // existing bars.
                retval = retval.WithDesignAdded(newDesign);
            }
            // With no forces, the returned design is empty and adds no steel.
            return retval;
        }

        /// <summary>
        /// Checks the adequacy of provided reinforcement for a cross section.
        /// </summary>
        /// <param name="concreteSection">The concrete section portion of the shear wall, pier, or beam, or the slab/deck.</param>
        /// <param name="rebar">Reinforcement at this cross section.  The program will determine if this reinforcement complies with the design clause requirements.</param>
        /// <param name="forces">The forces acting at this cross section.</param>
        /// <param name="spanRatio">The span ratio of the cross section. The span ratio is span / h, where h is the thickness/depth of the wall, pier, beam, or slab/deck.</param>
        /// <param name="includeEquations">true if equations are included in the results; otherwise false.</param>
        /// <returns>Information on the verification as it pertains to the design clause.</returns>
        protected override CsaCrossSectionDesignRuleAnalysis InternalAnalyze(CsaConcreteSection concreteSection, CsaRebarSection rebar, IList<CsaCrossSectionForce> forces, double spanRatio, bool includeEquations)
        {
            // The check uses all the given load cases in a single call, while the design handles
            // them one at a time.
            return CsaDesignerHelper.StrengthCheck(concreteSection, rebar, forces, includeEquations, CsaCriterion.c10_1);
        }
    }
}
