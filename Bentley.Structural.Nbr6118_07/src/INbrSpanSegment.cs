using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// A stretch of a span with one concrete section, at the span ratios it lies at.
    /// </summary>
    public interface INbrSpanSegment
    {
        /// <summary>
        /// Gets the span ratios of the segment.
        /// </summary>
        IReadOnlyList<double> SpanRatios { get; }
    }
}
