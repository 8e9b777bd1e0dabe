using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
    {
    /// <summary>
    /// A span in a one dimensional problem
    /// 
    /// Often also called a concrete member in design codes, and sometimes just member.
    /// 
    /// This is used for RC design and section properties, but doesn't directly include
    /// any support or load definition
    ///
    /// May contain multiple span segments (ex. for tapered members)
    /// May also just be an enitity holder for unusual geometries in some design codes (ex. RC 2D shell design)
    ///
    /// A segment has a span length rather than the main span type itself holding it for backwards compatibility reasons
    ///
    /// Information is included as to where the segments of the span are along the members length
    ///
    /// SSCType is sometimes simplified as 3D/2D/1D but it emphasizes the type of 
    /// information tracked in the solver, not the number of spatial dimensions an
    /// object may occupy.
    /// </summary>
    public class Span<SpSeg, ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType> : ISpan<SD, SpSeg, ConcSect, SSCType>
                                where SpSeg : ISpanSegment<ConcSect, SpSeg, SD, SSCType>
                            where ConcSect : IConcreteSection<ConcSect, ConcSectComp, ConcSectProp, SSD, SD, FD, SSCType, ShpType>
        {
        // List of segments in increasing span ratio order
        private readonly List<SpSeg> m_spanSegmentList;
        private readonly SD m_spanData;

        protected Span()
            { }

        /// <summary>
        /// Segments passed in should be in this span and should be ordered
        /// </summary>
        public Span(IEnumerable<SpSeg> segments, SD spanData)
            {
            // The segments are copied before checking so that a single-pass enumerable is not read
            // twice; the check below reads the argument again, though.
            m_spanSegmentList = segments.ToList();
            m_spanData = spanData;
            DataConsistencyCheck(segments, spanData);
            }

        private void DataConsistencyCheck(IEnumerable<SpSeg> segments, SD spanData)
            {
            foreach (SpSeg seg in m_spanSegmentList)
                {
                for (int index = 0; index < seg.Sections.Count; index++)
                    {
                    ConcSect sect = seg.Sections[index];
                    // Every section in every segment must share this span's data.
                    if (!sect.SpanData.Equals(spanData))
                        {
                        throw new System.Exception("Inconsistent span data passed into span constructor");
                        }
                    }
                }

            double lastSpanRatio = double.NegativeInfinity;
            foreach (SpSeg seg in segments)
                {
                double thisStartRatio = seg.SpanRatios.First();
                double thisEndRatio = seg.SpanRatios.Last();
                // Each segment must start strictly after the previous one ends, so segments may
                // neither overlap nor touch, and a segment that starts before its own end does not
                // reset this check.
                if (thisStartRatio <= lastSpanRatio)
                    {
                    throw new System.Exception("Inconsistent span ratios passed into span constructor");
                    }
                lastSpanRatio = thisEndRatio;
                }
            }

        public SD SpanData
            {
            get { return m_spanData; }
            }

        public IReadOnlyList<SpSeg> Segments
            {
            get { return m_spanSegmentList; }
            }

        public IReadOnlyList<ConcSect> ConcreteSections
            {
            get
                {
                // The list is built anew on each access, in segment order, to match
                // SectionSpanRatios index by index.
                List<ConcSect> returnList = new List<ConcSect>(10);
                foreach (SpSeg segment  in m_spanSegmentList)
                    {
                    returnList.AddRange(segment.Sections);
                    }
                return returnList;
                }
            }

        public IReadOnlyList<double> SectionSpanRatios
            {
            get
                {
                // The ratios follow the same order as ConcreteSections, so matching indices refer
                // to the same section.
                List<double> returnList = new List<double>(10);
                foreach (SpSeg seg in m_spanSegmentList)
                    {
                    returnList.AddRange(seg.SpanRatios);
                    }
                return returnList;
                }
            }
        }
    }
