using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Criteria used to check if concrete strength and rebar is adequate.
    /// </summary>
    public interface INbrCriteria
    {
        /// <summary>
        /// Declared so that implementations must give a text form of the criteria list.
        /// </summary>
        string ToString();

        /// <summary>
        /// The criteria that were applied, read-only to callers.
        /// </summary>
        IReadOnlyList<NbrCriterion> CriterionList { get; }
    }
}
