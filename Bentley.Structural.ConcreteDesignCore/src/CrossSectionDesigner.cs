/*
 * Abstract base for one design step, fixed at construction to a criterion, a design pass number
 * and a design rule. Design and Analyze pass their arguments unchanged to the subclass's
 * InternalDesign and InternalAnalyze, so the public entry points stay the same while subclasses
 * supply the rule-specific work. Compare orders designers by pass number, so a list sorted with it
 * puts lower passes first.
 */
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// The self-referencing SectDesigner parameter lets Compare take the concrete designer type and
    /// still read the private pass field.
    /// </summary>
    public abstract class CrossSectionDesigner<SectDesigner, SectDes, SectAnalys, SectDesRuleAnalys,
        ConcSect, ConcSectComp, ConcSectProp, 
        RebSect, RebSectComp, IndRebSect,
        SectForce, SectForceSet,
        SectDesSpec, SectDesData, RebDesSpec, 
        RebDesData, BarPos, SSD, SD, FD,
        AnalysRes, ErrType, WarnType, Crit, Crits, ResName, SSCType, RuleType, ShpType>
        where SectDesigner : CrossSectionDesigner<SectDesigner, SectDes, SectAnalys, SectDesRuleAnalys, ConcSect, ConcSectComp, ConcSectProp, RebSect, RebSectComp, IndRebSect, SectForce, SectForceSet, SectDesSpec, SectDesData, RebDesSpec, RebDesData, BarPos, SSD, SD, FD, AnalysRes, ErrType, WarnType, Crit, Crits, ResName, SSCType, RuleType, ShpType>
        where SectDes : ICrossSectionDesign<SectDes, RebSect, ErrType, WarnType>, new()
        where SectAnalys : ICrossSectionAnalysis<SectAnalys, SectDesRuleAnalys, RuleType, ErrType, WarnType, Crits>, new()
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        where ConcSectProp : IConcreteSectionProperties
        where RebSect : IRebarSection<SectDesSpec, SectDesData, RebSect, RebSectComp, IndRebSect, RebDesSpec, RebDesData, Crits, BarPos, SSCType>
        where SectForce : ICrossSectionForce<SectForce>
        where SectForceSet : ICrossSectionForceSet<SectForce, RuleType>
        where SectDesSpec : ICrossSectionDesignSpec<RebSect ,RebDesSpec, SectDesData, IndRebSect, Crits, BarPos, SSCType>
        where RebDesSpec : IRebarDesignSpec<RebDesData, RebSectComp, IndRebSect, Crits, SSCType>
    {
        // The sort key used by Compare.
        private readonly int m_designPass;
        private readonly Crit m_criterion;
        private readonly RuleType m_designRule;

        protected CrossSectionDesigner(Crit criterion, int designPass, RuleType designRule)
        {
            m_criterion = criterion;
            m_designPass = designPass;
            m_designRule = designRule;
        }

        // Reached only through Design, which passes its arguments unchanged.
        protected abstract SectDes InternalDesign(ConcSect concreteSection, RebSect fixedRebar, SectDes workingDesign,
            IList<SectForce> force, SectDesSpec designSpec, SectDesData designData, double spanRatio);

        // Reached only through Analyze; includeEquations is passed through unchanged.
        protected abstract SectDesRuleAnalys InternalAnalyze(ConcSect concreteSection, RebSect rebarSection, IList<SectForce> force, double spanRatio, bool includeEquations);

        // The rebar this designer adds to the working design for the given forces.
        public SectDes Design(ConcSect concreteSection, RebSect fixedRebar, SectDes workingDesign,
            IList<SectForce> force, SectDesSpec designSpec, SectDesData designData, double spanRatio)
        {
            return InternalDesign(concreteSection, fixedRebar, workingDesign, force, designSpec, designData, spanRatio);
        }

        // The check of the given rebar under this designer's rule.
        public SectDesRuleAnalys Analyze(ConcSect concreteSection, RebSect rebarSection, IList<SectForce> force, double spanRatio, bool includeEquations)
        {
            return InternalAnalyze(concreteSection, rebarSection, force, spanRatio, includeEquations);
        }

        public int DesignPass
        {
            get
            {
                return m_designPass;
            }
        }

        public Crit Criterion
        {
            get
            {
                return m_criterion;
            }
        }

        public RuleType Rule
        {
            get
            {
                return m_designRule;
            }
        }

        public int Compare(SectDesigner designer1, SectDesigner designer2)
        {
            // Returns the pass difference: passes 1 and 3 give -2, so designer1 sorts first; equal
            // passes give 0. The instance it is called on plays no part.
            return designer1.m_designPass - designer2.m_designPass;
        }
    }
}
