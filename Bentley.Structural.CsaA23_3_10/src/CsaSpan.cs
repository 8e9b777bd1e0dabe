/*
 * Represents one span of a frame as a sequence of segments plus span data, on top of the generic
 * span. The frame designer reads ConcreteSections and SectionSpanRatios side by side to visit each
 * cross section. The interface members return the base values typed as interfaces.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using System.Collections.Generic;
    using Bentley.Structural.ConcreteDesignCore;

    //! Concrete Span implementation class .
    internal class CsaSpan
        : Span<CsaSpanSegment, CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties,
                CsaSpanSegmentData, CsaSpanData, CsaFrameData,
                StressStrainCurveType, CsaShapeType>,
          ICsaSpan
    {
        #region private Constructors

        /// <summary>
        /// Kept private, so callers must supply segments and span data.
        /// </summary>
        private CsaSpan() { }

        #endregion

        public CsaSpan(IEnumerable<CsaSpanSegment> segment, CsaSpanData data)
            :base(segment, data)
        {

        }

        #region ICsaSpan interface overrides

        public ICsaSpanData SpanData {get{return base.SpanData;}}

        /// <summary>
        /// The frame designer casts each entry back to CsaConcreteSection.
        /// </summary>
        public IReadOnlyList<ICsaConcreteSection> ConcreteSections { get { return base.ConcreteSections; } }

        #endregion
    }
}
