/*
 * Collects the per-span analyses of a frame and exposes their combined errors, warnings and
 * criteria; merging two frame analyses is left to subclasses.
 */
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class FrameAnalysis<FrAnalys, SpAnalys, SectAnalys, ErrType, WarnType, Crit, Crits> :
        IFrameAnalysis<FrAnalys, SpAnalys, ErrType, WarnType, Crits>
        where FrAnalys : IFrameAnalysis<FrAnalys, SpAnalys, ErrType, WarnType, Crits>
        where SpAnalys: ISpanAnalysis<SpAnalys, SectAnalys, ErrType, WarnType, Crits>
        where Crits : ICriteria<Crit, Crits>, new()
    {
        private readonly List<SpAnalys> m_spanAnalyses;
        private readonly List<ErrType> m_errors = new List<ErrType>();
        private readonly List<WarnType> m_warnings = new List<WarnType>();
        
        protected FrameAnalysis() { }

        /// <summary>
        /// Errors and warnings are copied once here, span by span in order, with duplicates kept,
        /// so items added to a span's lists later are not seen.
        /// </summary>
        protected FrameAnalysis(IEnumerable<SpAnalys> spanAnalyses)
        {
            m_spanAnalyses = spanAnalyses.ToList();
            foreach (var analysis in spanAnalyses)
            {
                m_errors.AddRange(analysis.Errors);
                m_warnings.AddRange(analysis.Warnings);
            }
        }

        public abstract FrAnalys WithAnalysisIncorporated(FrAnalys otherAnalysis);

        public IReadOnlyList<SpAnalys> SpanAnalyses
        {
            get { return m_spanAnalyses; }
        }

        /// <summary>
        /// Built anew on each read by folding every span's criteria into a fresh Crits with
        /// WithCriteriaAdded; with no spans the result is simply new Crits().
        /// </summary>
        public Crits Criteria
        {
            get
            {
                var criteria = new Crits();
                foreach (var analysis in m_spanAnalyses)
                {
                    criteria = criteria.WithCriteriaAdded(analysis.Criteria);
                }

                return criteria;
            }
        }

        public IReadOnlyList<ErrType> Errors
        {
            get { return m_errors; }
        }

        public IReadOnlyList<WarnType> Warnings
        {
            get { return m_warnings; }
        }
    }
}
