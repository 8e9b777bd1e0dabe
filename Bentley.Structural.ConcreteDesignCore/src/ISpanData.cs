namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// This interface describes the spans that are Supported.
    /// </summary>
    public interface ISpanData
    {
        /// <summary>
        /// Length of the span.
        /// </summary>
        double SpanLength { get; }

        // End Support
        bool SupportedAtEnd { get; }
        /// <summary>
        /// Support length and transverse width at the end; meaningful when SupportedAtEnd is true.
        /// </summary>
        double SupportLengthEnd { get; }
        double SupportTransverseWidthEnd { get; }

        // Start Support
        bool SupportedAtStart { get; }
        /// <summary>
        /// Support length and transverse width at the start; meaningful when SupportedAtStart is
        /// true.
        /// </summary>
        double SupportLengthStart { get; }
        double SupportTransverseWidthStart { get; }

        // Helper functions below
        bool IsStartSpan { get; }
        /// <summary>
        /// True for the last span of the frame.
        /// </summary>
        bool IsEndSpan { get; }

        /// <summary>
        /// Cantilever on the left or right side.
        /// </summary>
        bool IsCantileverLeft { get; }
        bool IsCantileverRight { get; }

        /// <summary>
        /// True when either side is a cantilever.
        /// </summary>
        bool IsCantilever { get; }
        /// <summary>
        /// True when neither end is supported.
        /// </summary>
        bool IsUnsupported { get; }
    }
}
