/*
 * Describes a length of span as a list of snapped span ratios, each paired with a concrete
 * section, plus one segment-data object. Both constructors put the single section passed in at
 * every ratio. The divisions constructor first generates numDivisions + 1 evenly spaced ratios.
 * After the fields are stored, DataConsistencyCheck throws unless every section's own segment data
 * equals the segment's and the ratios strictly increase.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class SpanSegment<SpSeg, ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, ExpType, SSCType, ShpType> : ISpanSegment<ConcSect, SpSeg, SD, SSCType>
        where SpSeg : ISpanSegment<ConcSect, SpSeg, SD, SSCType>
        where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType> 
        where SSD : ISpanSegmentData< ExpType>


    {
        /// <summary>
        /// Protected, unlike the other fields, so derived segments can read or replace the
        /// per-ratio sections directly.
        /// </summary>
        protected readonly List<ConcSect> m_concreteSections;
        private readonly List<double> m_spanRatios;
        private readonly SSD m_spanSegmentData;

        protected SpanSegment()
        {
        }

        public SpanSegment(ConcSect concreteSection, IEnumerable<double> spanRatios,
            SSD spanSegmentData)
        {
            // The section list has one entry per ratio, so Sections and SpanRatios line up by
            // index.
            m_concreteSections = ConcreteSectionList(concreteSection, spanRatios.Count());
            m_spanRatios = spanRatios.ToList();
            for ( int i = 0; i < m_spanRatios.Count; i++ )
            {
                m_spanRatios[i] = SpanRatioTools.SnapSpanRatio(m_spanRatios[i]);
            }
            m_spanSegmentData = spanSegmentData;
            // Runs after the fields are set, but a throw here means the object is never handed
            // back to the caller. The order check uses the ratios as passed, not the snapped
            // copies.
            DataConsistencyCheck(spanRatios, spanSegmentData);
        }

        private void DataConsistencyCheck(IEnumerable<double> spanRatios, SSD spanSegmentData)
        {
            foreach (ConcSect section in m_concreteSections) {
                // Uses SSD's Equals, so whether equal-valued but separate data objects pass
                // depends on how that type defines equality.
                if (!section.SpanSegmentData.Equals(spanSegmentData)) {
                    throw new Exception("Inconsistent span segment data in Span Segment constructor");
                }
            }

            double lastRatio = double.NegativeInfinity;
            foreach (double ratio in spanRatios) {
                // The test is less-than-or-equal, so duplicate ratios are rejected as well as
                // descending ones.
                if (ratio <= lastRatio) {
                    throw new Exception("Mis-ordered span ratios passed into SpanSegment constructor");
                }
                lastRatio = ratio;
            }
        }

        public SpanSegment(ConcSect concreteSection, double startSpanRatio, double endSpanRatio, int numDivisions, SSD spanSegmentData)
            : this(concreteSection, EquallySpacedSpanRatios(startSpanRatio, endSpanRatio, numDivisions), spanSegmentData)
        {
        }

        private static List<ConcSect> ConcreteSectionList(ConcSect concreteSection, int count)
        {
            var retval = new List<ConcSect>(count);
            for ( int i = 0; i < count; i++ )
            {
                retval.Add(concreteSection);
            }
            return retval;
        }

        /// <summary>
        /// Produces numDivisions + 1 snapped ratios that include both ends. For example, 0 to 1
        /// with 4 divisions gives delta 0.25 and the ratios 0, 0.25, 0.5, 0.75, 1.
        /// </summary>
        private static List<double> EquallySpacedSpanRatios(double startRatio, double endRatio, int numDivisions)
        {
            var retval = new List< double >( numDivisions+1);
            double delta = (endRatio - startRatio)/ numDivisions;
            for ( int i = 0; i <= numDivisions; i++ )
            {
                double val = startRatio + i*delta;
                val = SpanRatioTools.SnapSpanRatio(val);
                retval.Add(val);
            }
            return retval;
        }

        public SSD SpanSegmentData
        {
            get { return m_spanSegmentData; }
        }

        public IReadOnlyList<double> SpanRatios
        {
            get {return m_spanRatios;}
        }

        public IReadOnlyList<ConcSect> Sections
        {
            get { return m_concreteSections; }
        }

    }
}
