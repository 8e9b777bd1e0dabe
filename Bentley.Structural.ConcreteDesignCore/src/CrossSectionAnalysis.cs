/*
 * Collects, per design rule, one rule-level analysis; adding a second analysis for a rule already
 * present merges the two through the stored analysis's WithAnalysisIncorporated. Errors and
 * warnings of every added analysis are appended to flat lists, and FinishedBuilding removes
 * duplicates from them and makes AddResult throw from then on. Criteria is rebuilt on every read
 * by folding each stored rule analysis's criteria into a fresh Crits. WithAnalysisIncorporated
 * combines two analyses into a new, already finished object over the union of their rule types.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public class CrossSectionAnalysis<SectAnalys, SectDesRuleAnalys, AnalysRes, ErrType, WarnType, Crit, Crits, ResName, RuleType>
        : ICrossSectionAnalysis<SectAnalys, SectDesRuleAnalys, RuleType, ErrType, WarnType, Crits>
        where SectAnalys : ICrossSectionAnalysis<SectAnalys, SectDesRuleAnalys, RuleType, ErrType, WarnType, Crits>, new()
        where SectDesRuleAnalys : ICrossSectionDesignRuleAnalysis<SectDesRuleAnalys, AnalysRes, ErrType, WarnType, Crit, Crits, ResName>, new()
        where Crits : ICriteria<Crit, Crits>, new()
    {
        private Dictionary<RuleType, SectDesRuleAnalys> m_designRuleAnalyses = new Dictionary<RuleType, SectDesRuleAnalys>();
        private List<ErrType> m_errors = new List<ErrType>();
        private List<WarnType> m_warnings = new List<WarnType>();
        private bool m_fullyBuilt;

        public void AddResult(RuleType designRule, SectDesRuleAnalys designRuleAnalysis)
        {
            // Once FinishedBuilding has run, the object is frozen and any further AddResult
            // throws.
            if (m_fullyBuilt)
            {
                throw new Exception("Cannot modify CrossSectionAnalysis object after FinishedBuilding()");
            }

            if (m_designRuleAnalyses.ContainsKey(designRule))
            {
                // The merged entry replaces the old one, but the incoming analysis's errors and
                // warnings are still appended below; repeats are only removed by FinishedBuilding.
                m_designRuleAnalyses[designRule] = m_designRuleAnalyses[designRule].WithAnalysisIncorporated(designRuleAnalysis);
            }
            else
            {
                m_designRuleAnalyses.Add(designRule, designRuleAnalysis);
            }

            m_errors.AddRange(designRuleAnalysis.Errors);
            m_warnings.AddRange(designRuleAnalysis.Warnings);
        }

        public IReadOnlyList<RuleType> RuleTypes
        {
            get
            {
                // Returns a new list on each call, so callers cannot alter the dictionary's keys
                // through it.
                return m_designRuleAnalyses.Keys.ToList();
            }
        }

        public SectDesRuleAnalys GetResult(RuleType designRule)
        {
            if (!m_designRuleAnalyses.ContainsKey(designRule))
            {
                // An unknown rule yields default (null for reference types) instead of an
                // exception; WithAnalysisIncorporated relies on this to tell which side lacks a
                // rule.
                return default(SectDesRuleAnalys);
            }

            return m_designRuleAnalyses[designRule];
        }

        public IReadOnlyList<SectDesRuleAnalys> DesignRuleAnalyses()
        {
            var ret = m_designRuleAnalyses.Values.ToList();
            return ret;
        }

        public Crits Criteria
        {
            get
            {
                // Built fresh on each read; with no rule analyses stored the result is just new
                // Crits().
                var criteria = new Crits();
                foreach (var analysis in m_designRuleAnalyses.Values)
                {
                    criteria = criteria.WithCriteriaAdded(analysis.Criteria);
                }

                return criteria;
            }
        }

        public IReadOnlyList<ErrType> Errors
        {
            get
            {
                // Hands out the live list: before FinishedBuilding it keeps growing, and
                // FinishedBuilding swaps in a new deduplicated list, so a reference taken earlier
                // keeps any repeats.
                return m_errors;
            }
        }

        public IReadOnlyList<WarnType> Warnings
        {
            get
            {
                return m_warnings;
            }
        }

        public SectAnalys WithAnalysisIncorporated(SectAnalys otherAnalysis)
        {
            // For a reference type default is null, so a new instance is created; for a value type
            // default is used as is.
            SectAnalys ret = default(SectAnalys) == null ? new SectAnalys() : default(SectAnalys);

            List<RuleType> allRules = new List<RuleType>();
            allRules.AddRange(this.RuleTypes);
            allRules.AddRange(otherAnalysis.RuleTypes);
            // Distinct makes each rule present in both analyses processed only once.
            allRules = allRules.Distinct().ToList();

            foreach (var rule in allRules)
            {
                var analysis1 = this.GetResult(rule);
                var analysis2 = otherAnalysis.GetResult(rule);

                if (analysis1 == null && analysis2 == null)
                {
                    // A rule with no result on either side adds nothing.
                    continue;
                }
                else if (analysis1 == null && analysis2 != null)
                {
                    ret.AddResult(rule, analysis2);
                }
                else if (analysis2 == null && analysis1 != null)
                {
                    ret.AddResult(rule, analysis1);
                }
                else
                {
                    // Present on both sides: the two rule analyses are merged into one before
                    // being stored.
                    ret.AddResult(rule, analysis1.WithAnalysisIncorporated(analysis2));
                }
            }

            // The returned analysis is finished, so calling AddResult on it throws.
            ret.FinishedBuilding();
            return ret;
        }

        public void FinishedBuilding()
        {
            // Duplicates are judged by the default equality of ErrType and WarnType.
            m_errors = m_errors.Distinct().ToList();
            m_warnings = m_warnings.Distinct().ToList();
            m_fullyBuilt = true;
        }
    }
}
