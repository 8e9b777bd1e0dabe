using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Frame forces grouped with the design rules they apply to.
    /// </summary>
    public interface INbrFrameForceSet
    {
        /// <summary>
        /// Gets the name of the force set.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the frame forces of the set.
        /// </summary>
        IReadOnlyList<INbrFrameForce> FrameForces { get; }

        /// <summary>
        /// Gets the design rules the forces apply to.
        /// </summary>
        IReadOnlyList<DesignRule> DesignRules { get; }
    }
}
