using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Describes a force set, including the types of forces, bearing locations, and force envelopes. The FrameForce object
    /// is resistant to changes in the original typing.
    /// </summary>
    /// <typeparam name="FrForce">Frame Force</typeparam>
    /// <typeparam name="RuleType">Design Rules</typeparam>
    public interface IFrameForceSet<FrForce, RuleType>
    {
        /// <summary>
        /// Forces of the set, one per load case.
        /// </summary>
        IReadOnlyList<FrForce> FrameForces { get; }

        /// <summary>
        /// Tells whether the set applies to a design rule.
        /// </summary>
        bool UsesDesignRule(RuleType designRule);
    }
}
