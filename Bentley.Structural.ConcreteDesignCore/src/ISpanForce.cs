using System;
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Span Force Describes the force at a span
    /// </summary>
    /// <typeparam name="SectForce">Section Force</typeparam>
    public interface ISpanForce<SectForce>
    {
        /// <summary>
        /// True when the section forces are consistent with each other.
        /// </summary>
        bool AreConsistentForces { get; }

        // Frame Ratio based list of SectionForces
        IReadOnlyList<SectForce> SectionForces { get; }

        // Frame Ratio of the points in space...
        IReadOnlyList<double> SpanRatios { get; }

        /// <summary>
        /// Force at a span ratio, which may lie between stored ratios.
        /// </summary>
        SectForce SectionForceAtSpanRatio(double spanRatio);

        /// <summary>
        /// Ratios where the moment changes sign.
        /// </summary>
        IReadOnlyList<double> InflectionPointRatios();

        /// <summary>
        /// Name of the force case.
        /// </summary>
        string Name { get; }
    }
}
