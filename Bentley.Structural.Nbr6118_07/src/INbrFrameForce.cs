using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Forces over a whole frame, as one span force per span.
    /// </summary>
    public interface INbrFrameForce
    {
        /// <summary>
        /// Gets the name of the frame force.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Whether the forces are a consistent data set along the frame.
        /// </summary>
        bool AreConsistentForces { get; }

        /// <summary>
        /// Gets the span forces, one per span.
        /// </summary>
        IReadOnlyList<INbrSpanForce> SpanForces { get; }
    }
}
