/*
 * A stretch of a span that carries one concrete section at a set of span ratios, plus segment
 * data. The ratios are given either as a list or as a start ratio, an end ratio and a division
 * count. All behavior is in the base.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using System.Collections.Generic;
    using Bentley.Structural.ConcreteDesignCore;

    //! CsaSpanSegment implementation class.
    internal class CsaSpanSegment
        : SpanSegment<CsaSpanSegment, CsaConcreteSection, CsaConcreteSectionComponent, CsaConcreteSectionProperties, CsaSpanSegmentData, CsaSpanData, CsaFrameData, ExposureType, StressStrainCurveType, CsaShapeType>,
          ICsaSpanSegment
    {
        #region private Constructors

        //! Lets not create an empty frame object. Instead take the reference.
        private CsaSpanSegment() { }

        #endregion

        /// <summary>
        /// Explicit form, with the section placed at each given span ratio.
        /// </summary>
        public CsaSpanSegment(CsaConcreteSection concreteSection, IEnumerable<double> spanRatios, 
                              CsaSpanSegmentData spanSegmentData)
            :base(concreteSection, spanRatios,spanSegmentData)
        {
        }

        /// <summary>
        /// Range form, from which the base derives the ratios using startSpanRatio, endSpanRatio
        /// and numDivisions.
        /// </summary>
        public CsaSpanSegment(CsaConcreteSection concreteSection,
                            double startSpanRatio, double endSpanRatio, int numDivisions, 
                              CsaSpanSegmentData spanSegmentData)
            :base(concreteSection, startSpanRatio, endSpanRatio, numDivisions,spanSegmentData)
        {
        }

        #region ICsaSpanSegment Interface overrides

        /// <summary>
        /// Interface view of the base section list.
        /// </summary>
        public IReadOnlyList<ICsaConcreteSection> Sections { get { return base.Sections; } }

        #endregion
    }
}
