using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Analysis results of a frame, span by span.
    /// </summary>
    public interface INbrFrameAnalysis
    {
        /// <summary>
        /// Gets the span analyses.
        /// </summary>
        IReadOnlyList<INbrSpanAnalysis> SpanAnalyses { get; }

        /// <summary>
        /// Issues that prevented normal completion.
        /// </summary>
        IReadOnlyList<NbrError> Errors { get; }

        /// <summary>
        /// Issues that did not prevent completion.
        /// </summary>
        IReadOnlyList<NbrWarning> Warnings { get; }
    }
}
