using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Cross-section forces grouped with the design rules they apply to.
    /// </summary>
    public interface INbrCrossSectionForceSet
    {
        /// <summary>
        /// Gets the name of the force set.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the section forces of the set.
        /// </summary>
        IReadOnlyList<INbrCrossSectionForce> SectionForces { get; }

        /// <summary>
        /// Gets the design rules the forces apply to.
        /// </summary>
        IReadOnlyList<DesignRule> DesignRules { get; }
    }
}
