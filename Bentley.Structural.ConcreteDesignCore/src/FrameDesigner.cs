/*
 * Keeps the design pass, criterion and design rule that a frame designer is built with, and leaves
 * the actual Design and Analyze work to subclasses. The three values are written once in the
 * constructor and only read afterwards through the properties. Compare uses the pass alone to put
 * designers in execution order.
 */
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    // This class is abstract and partially implements the interface IFrameDesigner.
    public abstract class FrameDesigner
        <FrDesigner, Fr, FrDes, FrAnalys, FrForce, FrForceSet, FrDesSpec, FrDesData,
        Crit, SSCType, RuleType>
        : IFrameDesigner<FrDesigner, Fr, FrDes, FrAnalys, FrForce, FrDesSpec, FrDesData,
                            Crit, SSCType, RuleType>
        where FrDesigner : IFrameDesigner<FrDesigner, Fr, FrDes, FrAnalys, FrForce, FrDesSpec, FrDesData,
                                            Crit, SSCType, RuleType>
    {
        private readonly int m_designPass;
        private readonly Crit m_criterion;
        private readonly RuleType m_designRule;

        public abstract FrDes Design(Fr frame, FrDes fixedRebar, FrDes workingDesign,
                       IList<FrForce> frameForces, FrDesSpec designSpec, FrDesData designData);

        public abstract FrAnalys Analyze(Fr frame, FrDes rebar,
                                    IList<FrForce> frameForces, bool includeEquations);

        /// <summary>
        /// No checks are made on the arguments; FrameDesignerBySection, for one, forwards its
        /// section designer's values here.
        /// </summary>
        public FrameDesigner(int designPass, Crit criterion, RuleType designRule) 
        {
            m_criterion = criterion;
            m_designPass = designPass;
            m_designRule = designRule;
        }

        public Crit Criterion
        {
            get { return m_criterion; }
        }

        public int DesignPass
        {
            get { return m_designPass; }
        }

        public RuleType DesignRule
        {
            get { return m_designRule; }
        }

        //returns a positive int if this object should execute after the other object
        public int Compare(FrDesigner designer1, FrDesigner designer2)
        {
            // Only the two arguments are compared, not this instance: passes 3 and 1 give 2, so
            // designer1 runs after designer2, and equal passes give 0.
            return designer1.DesignPass - designer2.DesignPass;
        }
    }
}
