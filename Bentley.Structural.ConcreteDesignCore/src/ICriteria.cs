/*
 * Criteria collection that returns a Crits value for each added criterion or criteria set.
 */
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    public interface ICriteria<Crit,Crits>
    {
        Crits WithCriterionAdded(Crit criterion);
        Crits WithCriteriaAdded(Crits criteria);
        IReadOnlyList<Crit> CriterionList { get; }
    }
}
