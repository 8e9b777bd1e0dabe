/*
 * Holds the analyses of a span's cross-sections keyed by span ratio, together with the span's
 * errors and warnings. The populated constructor brings everything into one fixed form: errors and
 * warnings are sorted and deduplicated, and span ratios are put in ascending order. Section
 * analyses are reordered to match those ratios, so SectionAnalyses[i] always pairs with
 * SpanRatios[i]. Criteria is not stored but merged from the section analyses on each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class SpanAnalysis
        <SpAnalys, SectAnalys, SectDesRuleAnalys, AnalysRes, ErrType, WarnType, Crit, Crits, ResName, RuleType>
        : ISpanAnalysis<SpAnalys, SectAnalys, ErrType, WarnType, Crits>
        where SpAnalys : ISpanAnalysis<SpAnalys, SectAnalys, ErrType, WarnType, Crits>
        where SectAnalys : ICrossSectionAnalysis<SectAnalys, SectDesRuleAnalys, RuleType, ErrType, WarnType, Crits>, new()
        where Crits : ICriteria<Crit, Crits>, new()
    {
        private readonly List<SectAnalys> m_sectionAnalyses;
        private readonly List<double> m_spanRatios;
        private readonly List<ErrType> m_errors;
        private readonly List<WarnType> m_warnings;

        public abstract SpAnalys WithAnalysisIncorporated(SpAnalys otherAnalysis);

        protected SpanAnalysis() { }

        protected SpanAnalysis(IEnumerable<SectAnalys> sectionAnalyses, IEnumerable<double> spanRatios,
                            IEnumerable<ErrType> errors, IEnumerable<WarnType> warnings)
        {
            // The two sequences must pair up one to one; an unequal count is rejected before
            // anything is stored.
            if (sectionAnalyses.Count() != spanRatios.Count())
                throw new Exception("Inconsistent data in SpanAnalysis constructor");

            var m_sectionAnalysesTemp = sectionAnalyses.ToList();
            var spanRatioTemp = spanRatios.ToList();
            m_errors = errors.ToList();
            // With two or more entries, Sort needs ErrType and WarnType to be comparable by the
            // default comparer, or it throws InvalidOperationException.
            m_errors.Sort();
            m_errors = m_errors.Distinct().ToList();
            m_warnings = warnings.ToList();
            m_warnings.Sort();
            m_warnings = m_warnings.Distinct().ToList();
            // spanRatioTemp keeps the caller's order so that each sorted ratio can be mapped back
            // to the analysis it arrived with.
            m_spanRatios = new List<double>(spanRatioTemp);    // add span ratios before sorting!!!
            m_spanRatios.Sort();
            m_spanRatios = m_spanRatios.Distinct().ToList();
            // Distinct uses exact double equality, so [0.5, 0.5] throws while 0.5 and 0.5000001
            // are both kept.
            if (m_spanRatios.Count != spanRatioTemp.Count)
            {
                throw new Exception(
                    "Duplicate span ratios passed into SpanAnalysis constructor");
            }
            // Example: ratios [0.5, 0.0, 1.0] with analyses [A, B, C] sort to [0.0, 0.5, 1.0], and
            // the analyses become [B, A, C].
            List<SectAnalys> m_sectionAnalysesTempSorted = new List<SectAnalys>();
            foreach (double ratio in m_spanRatios)
            {
                int index = spanRatioTemp.IndexOf(ratio);
                if (index < 0)
                    throw new Exception("span analysis construction error");
                m_sectionAnalysesTempSorted.Add(m_sectionAnalysesTemp[index]);
            }
            m_sectionAnalyses = m_sectionAnalysesTempSorted;
        }

        // Section by section analysis results.
        public IReadOnlyList<SectAnalys> SectionAnalyses
        {
            get { return m_sectionAnalyses; }
        }
        public IReadOnlyList<double> SpanRatios
        {
            get { return m_spanRatios; }
        }
        public Crits Criteria
        {
            get
            {
                // With no section analyses this returns an empty new Crits; otherwise each
                // section's criteria are added in turn, and the work is repeated on every read.
                var criteria = new Crits();
                foreach (var analysis in m_sectionAnalyses)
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
