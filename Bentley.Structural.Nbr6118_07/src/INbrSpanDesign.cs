using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The cross-section designs of a span and the span ratios they lie at.
    /// </summary>
    public interface INbrSpanDesign
    {
        /// <summary>
        /// Returns the cross-section design at the given span ratio.
        /// </summary>
        INbrCrossSectionDesign SectionDesignAtSpanRatio(double spanRatio);

        /// <summary>
        /// Gets the cross-section designs along the span.
        /// </summary>
        IReadOnlyList<INbrCrossSectionDesign> SectionDesigns { get; }

        /// <summary>
        /// Gets the span ratios of the cross-section designs.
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

        /// <summary>
        /// Whether the span has longitudinal rebar.
        /// </summary>
        bool HasLongitudinalRebar { get; }

        /// <summary>
        /// Whether the span has transverse rebar.
        /// </summary>
        bool HasTransverseRebar { get; }
    }
}
