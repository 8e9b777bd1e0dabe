using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Analysis results of a span, one cross-section analysis per span ratio.
    /// </summary>
    public interface INbrSpanAnalysis
    {
        /// <summary>
        /// Gets the cross-section analyses along the span.
        /// </summary>
        IReadOnlyList<INbrCrossSectionAnalysis> SectionAnalyses { get; }

        /// <summary>
        /// Gets the span ratios of the cross-section analyses.
        /// </summary>
        IReadOnlyList<double> SpanRatios { get; }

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
