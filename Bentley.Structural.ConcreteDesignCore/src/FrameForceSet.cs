/*
 * Groups a named list of frame forces with the design rules that apply to them, so callers can ask
 * whether a given rule is used for this set.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class FrameForceSet<FrForce, RuleType> : IFrameForceSet<FrForce, RuleType>
    {
        private readonly string m_name;
        private readonly List<FrForce> m_forceList;
        private readonly List<RuleType> m_designRules;

        protected FrameForceSet()
        {
        }

        /// <summary>
        /// Both sequences are copied into lists, so later changes to the sources do not affect the
        /// set.
        /// </summary>
        protected FrameForceSet(string name, IEnumerable<FrForce> forces, IEnumerable<RuleType> applicableDesignRules)
        {
            m_name = name;
            m_forceList = forces.ToList();
            m_designRules = applicableDesignRules.ToList();
        }

        public IReadOnlyList<RuleType> DesignRules
        {
            get { return m_designRules; }
        }

        public IReadOnlyList<FrForce> FrameForces
        {
            get { return m_forceList; }
        }

        public string Name
        {
            get { return m_name; }
        }

        /// <summary>
        /// Linear search using the rule type's default equality; with no rules it returns false.
        /// </summary>
        public bool UsesDesignRule(RuleType designRule)
        {
            return m_designRules.Contains(designRule);
        }
    }
}
