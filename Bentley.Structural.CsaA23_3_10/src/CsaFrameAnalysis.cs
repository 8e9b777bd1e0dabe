/*
 * Assembles per-span analyses into a frame analysis and merges two frame analyses span by span.
 * EmptyAnalysis mirrors a frame's layout with blank, finished cross-section analyses. That gives a
 * starting value that later results can be merged into through WithAnalysisIncorporated.
 */
using System;
using System.Collections.Generic;

using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    internal class CsaFrameAnalysis : FrameAnalysis<CsaFrameAnalysis, CsaSpanAnalysis, CsaCrossSectionAnalysis, CsaError, CsaWarning, CsaCriterion, CsaCriteria>, ICsaFrameAnalysis
    {
        private CsaFrameAnalysis() {

        }

        public CsaFrameAnalysis(IEnumerable<CsaSpanAnalysis> spanAnalyses)
            : base(spanAnalyses)
        {
        }

        public ICsaCriteria Criteria
        {
            get
            {
                return base.Criteria;
            }
        }

        public static CsaFrameAnalysis EmptyAnalysis(CsaFrame frame)
        {
            // Each span gets one empty cross-section analysis per section ratio and no errors or
            // warnings, so index i of the result lines up with span i of the frame.
            var spanAnalyses = new List<CsaSpanAnalysis>(frame.Spans.Count);
            for (int i = 0; i < frame.Spans.Count; i++)
            {
                CsaSpan currentSpan = SC.Cast(frame.Spans[i]);
                var sectionAnalysisList = new List<CsaCrossSectionAnalysis>();
                int csCount;
                CsaCrossSectionAnalysis csAnalysis;
                for (csCount = 0; csCount < currentSpan.SectionSpanRatios.Count; csCount++)
                {
                    csAnalysis = new CsaCrossSectionAnalysis();
                    csAnalysis.FinishedBuilding();
                    sectionAnalysisList.Add(csAnalysis);
                }

                var spAnalysis = new CsaSpanAnalysis(sectionAnalysisList, currentSpan.SectionSpanRatios, new List<CsaError>(), new List<CsaWarning>());
                spanAnalyses.Add(spAnalysis);
            }

            var ret = new CsaFrameAnalysis(spanAnalyses);
            return ret;
        }

        public IReadOnlyList<ICsaSpanAnalysis> SpanAnalyses
        {
            get
            {
                return base.SpanAnalyses;
            }
        }

        /// <summary>
        /// Builds a new frame analysis by pairing spans by index and letting each span analysis
        /// merge its partner.
        /// </summary>
        public override CsaFrameAnalysis WithAnalysisIncorporated(CsaFrameAnalysis otherAnalysis) {
            // An empty analysis acts as the identity. If this one has no spans, the other is
            // returned as is, even when null; if the other is null or empty, this one is returned.
            if (SpanAnalyses.Count == 0) {
                return otherAnalysis;
            }
            if (otherAnalysis == null || otherAnalysis.SpanAnalyses.Count == 0) {
                return this;
            }
            // Analyses of frames with different span counts cannot be paired, so they raise an
            // exception.
            if (SpanAnalyses.Count != otherAnalysis.SpanAnalyses.Count) {
                throw new Exception("inconsistent spans in analyses in CsaFrameAnalysis.WithAnalysisIncorporated()");
            }

            var newSpanAnalyses = new List<CsaSpanAnalysis>();
            for (int i = 0; i < SpanAnalyses.Count; i++) {
                var thisSpan = SC.Cast(SpanAnalyses[i]);
                var otherSpan = SC.Cast(otherAnalysis.SpanAnalyses[i]);

                var newSpanAnalysis = thisSpan.WithAnalysisIncorporated(otherSpan);
                newSpanAnalyses.Add(newSpanAnalysis);
            }

            return new CsaFrameAnalysis(newSpanAnalyses);
        }
    }
}
