/*
 * Named, fixed list of section forces tagged with the design rules they apply to. The constructor
 * copies both sequences into new lists, so later changes to the sequences passed in do not reach
 * this object.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class CrossSectionForceSet<SectForce, RuleType> : ICrossSectionForceSet<SectForce, RuleType>
    {
        private readonly string m_name;
        private readonly List<SectForce> m_forceList;
        private readonly List<RuleType> m_designRules;

        /// <summary>
        /// Protected, so instances come only from subclasses; a null sequence makes ToList throw
        /// ArgumentNullException.
        /// </summary>
        protected CrossSectionForceSet(string name, IEnumerable<SectForce> forces, IEnumerable<RuleType> applicableDesignRules)
        {
            m_name = name;
            m_forceList = forces.ToList();
            m_designRules = applicableDesignRules.ToList();
        }

        public IReadOnlyList<SectForce> SectionForces
        {
            get
            {
                return m_forceList;
            }
        }

        public IReadOnlyList<RuleType> DesignRules
        {
            get
            {
                return m_designRules;
            }
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public bool UsesDesignRule(RuleType designRule)
        {
            // Uses the default equality of RuleType.
            return m_designRules.Contains(designRule);
        }
    }
}
