/*
 * Holds an ordered list of criteria that one of three constructors fills and that is exposed
 * read-only. Derived classes define how a single criterion or another set is added, return the
 * result as Crits, and must supply ToString.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class Criteria<Crit, Crits> 
        : ICriteria<Crit, Crits>
        where Crits : ICriteria<Crit, Crits>
    {
        protected readonly List<Crit> m_criteria = new List<Crit>();

        public Criteria()
        {
        }

        public Criteria(Crit criterion)
        {
            m_criteria.Add(criterion);
        }

        public Criteria(IEnumerable<Crit> criteria)
        {
            // ToList builds a new list from the sequence and replaces the empty list made by the
            // field initializer.
            m_criteria = criteria.ToList();
        }

        public IReadOnlyList<Crit> CriterionList => m_criteria;

        public abstract Crits WithCriterionAdded(Crit criterion);
        public abstract Crits WithCriteriaAdded(Crits criteria);

        public abstract override string ToString();
    }

}
