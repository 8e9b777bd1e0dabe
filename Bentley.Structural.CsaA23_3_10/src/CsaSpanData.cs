/*
 * Span-level data for this code: span length, support flags and support dimensions at each end,
 * and whether the span is the first or the last. Everything is passed unchanged to the base
 * SpanData.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using System;
    using ConcreteDesignCore;

    /// <summary>
    /// Span data.
    /// </summary>
    internal class CsaSpanData: 
        SpanData, ICsaSpanData
    {
        #region private Constructors

        private CsaSpanData() { }

        #endregion

        /// <summary>
        /// Arguments map one-to-one, in the same order, onto the base constructor.
        /// </summary>
        public CsaSpanData(double spanLength, bool supportedAtStart, bool supportedAtEnd, 
            double supportLengthStart, double supportLengthEnd, 
            double transverseSupportWidthStart, double transverseSupportWidthEnd,
            bool isStartSpan, bool isEndSpan)
            : base(spanLength, supportedAtStart, supportedAtEnd, supportLengthStart, supportLengthEnd, 
                transverseSupportWidthStart, transverseSupportWidthEnd, 
                isStartSpan, isEndSpan)
        {
        }
    }
}
