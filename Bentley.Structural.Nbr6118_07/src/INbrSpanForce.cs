using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Interface for the section forces along a span, with a flag for whether the section
    /// forces are consistent along the span.
    /// </summary>
    public interface INbrSpanForce
    {
        /// <summary>
        /// Set through the areConsistentAlongSpan argument of CreateSpanForce; it states whether
        /// the section forces are consistent along the span.
        /// </summary>
        bool AreConsistentForces { get; }

        /// <summary>
        /// Gets the section forces along the span.
        /// </summary>
        IReadOnlyList<INbrCrossSectionForce> SectionForces { get; }

        /// <summary>
        /// Gets the span ratios at which the section forces act.
        /// </summary>
        IReadOnlyList<double> SpanRatios { get; }

        /// <summary>
        /// Returns the section force at the given span ratio.
        /// </summary>
        INbrCrossSectionForce SectionForceAtSpanRatio(double spanRatio);

        /// <summary>
        /// Gets the name of the span force.
        /// </summary>
        string Name { get; }
    }
}
