using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Describes the force type at specific locations in a cross section
    /// </summary>
    /// <typeparam name="SectForce">Cross Section force type</typeparam>
    /// <typeparam name="RuleType">Design Rule type</typeparam>
    public interface ICrossSectionForceSet<SectForce,     // CrossSectionForce
                                           RuleType>      // DesignRuleType
    {
        /// <summary>
        /// Retrieve force at specified locations
        /// </summary>
        IReadOnlyList<SectForce> SectionForces { get; }
        /// <summary>
        /// Tells whether these forces apply to the given design rule.
        /// </summary>
        bool UsesDesignRule(RuleType designRule);
    }
}
