using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The span data being used to design under NBR-6118_07
    /// </summary>
    public interface INbrSpanData
    {
        /// <summary>
        /// Gets the full span length, center to center working out from the center
        /// of the supports
        /// </summary>
        double SpanLength { get; }
        /// <summary>
        /// Whether the end of the span is supported.
        /// </summary>
        bool SupportedAtEnd { get; }
        /// <summary>
        /// Whether the start of the span is supported.
        /// </summary>
        bool SupportedAtStart { get; }
        /// <summary>
        /// The width of support at the end of the span.
        /// </summary>
        double SupportLengthEnd { get; }
        /// <summary>
        /// The width of support at the start of the span.
        /// </summary>
        double SupportLengthStart { get; }

        /// <summary>
        /// Tells whether this span is the first one in its frame, as supplied to CreateSpanData.
        /// </summary>
        bool IsStartSpan { get; }

        /// <summary>
        /// Tells whether this span is the last one in its frame, as supplied to CreateSpanData.
        /// </summary>
        bool IsEndSpan { get; }
    }
}
