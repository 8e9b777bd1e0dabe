/*
 * Accumulates the results of one design rule under named keys, keeping three envelopes per name:
 * the result with the smallest Actual, the one with the largest Actual, and the governing one by
 * demand/capacity ratio. Each AddResult also folds that result's criterion into a running Crits
 * status, while errors and warnings are gathered separately. Subclasses supply
 * CriticalRatioTolerance, which sets how far a new ratio must exceed the stored critical one to
 * replace it. Objects are filled through the Add methods and then FinishedBuilding, after which
 * every Add method throws; WithAnalysisIncorporated builds a new finished object by replaying both
 * objects' errors, warnings, criteria and envelope results into a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
    public abstract class CrossSectionDesignRuleAnalysis<SectAnalys, AnalysRes, ErrType, WarnType, Crit, Crits, ResName>
        : ICrossSectionDesignRuleAnalysis<SectAnalys, AnalysRes, ErrType, WarnType, Crit, Crits, ResName>
        where SectAnalys : ICrossSectionDesignRuleAnalysis<SectAnalys, AnalysRes, ErrType, WarnType, Crit, Crits, ResName>, new()
        where AnalysRes : IAnalysisResult<Crit>
        where Crits : ICriteria<Crit, Crits>, new()
    {
        /// <summary>
        /// The first AddResult for a name writes all three dictionaries, so they always share the
        /// same keys.
        /// </summary>
        private Dictionary<ResName, AnalysRes> m_minValueResults;
        private Dictionary<ResName, AnalysRes> m_maxValueResults;
        private Dictionary<ResName, AnalysRes> m_criticalResults;
        private Crits m_status;
        private List<ErrType> m_errors;
        private List<WarnType> m_warnings;
        private bool m_fullyBuilt;

        protected CrossSectionDesignRuleAnalysis()
        {
            m_minValueResults = new Dictionary<ResName, AnalysRes>(10);
            m_maxValueResults = new Dictionary<ResName, AnalysRes>(10);
            m_criticalResults = new Dictionary<ResName, AnalysRes>(10);
            // For a reference type default is null, so a fresh Crits is created; for a value type
            // default is used.
            m_status = default(Crits) == null ? new Crits() : default(Crits);
            m_errors = new List<ErrType>();
            m_warnings = new List<WarnType>();
        }

        public IReadOnlyList<ResName> AvailableResults
        {
            get
            {
                // Read from the min dictionary; since all three hold the same keys, any of them
                // would give the same names.
                return m_minValueResults.Keys.ToList();
            }
        }

        public bool ContainsResult(ResName resultName)
        {
            return m_criticalResults.ContainsKey(resultName);
        }

        /// <summary>
        /// An unknown name, or an envelope value other than Min, Max or Critical, leaves success
        /// false and throws, rather than returning default.
        /// </summary>
        public AnalysRes GetAnalysisResult(ResName resultName, Envelope envelope)
        {
            var ret = default(AnalysRes);
            bool success = false;
            switch (envelope)
            {
                case Envelope.Min:
                    success = m_minValueResults.TryGetValue(resultName, out ret);
                    break;
                case Envelope.Max:
                    success = m_maxValueResults.TryGetValue(resultName, out ret);
                    break;
                case Envelope.Critical:
                    success = m_criticalResults.TryGetValue(resultName, out ret);
                    break;
            }

            if (!success)
            {
                throw new ArgumentException("Bad resultName argument in CrossSectionAnalysis::GetAnalysisResult()");
            }

            return ret;
        }

        public SectAnalys WithAnalysisIncorporated(SectAnalys otherAnalysis)
        {
            // The merged analysis starts empty and is filled only through the public Add methods,
            // so the same envelope and criterion rules apply to it.
            var incorporatedAnalysis = default(SectAnalys) == null ? new SectAnalys() : default(SectAnalys);

            foreach (var error in this.Errors)
            {
                incorporatedAnalysis.AddError(error);
            }

            foreach (var warning in this.Warnings)
            {
                incorporatedAnalysis.AddWarning(warning);
            }

            if (otherAnalysis != null)
            {
                foreach (var error in otherAnalysis.Errors)
                {
                    incorporatedAnalysis.AddError(error);
                }

                foreach (var warning in otherAnalysis.Warnings)
                {
                    incorporatedAnalysis.AddWarning(warning);
                }
            }

            // Criteria of both analyses are added one criterion at a time through AddCriterion.
            var status = Criteria;
            foreach (var crit in status.CriterionList)
            {
                incorporatedAnalysis.AddCriterion(crit);
            }

            if (otherAnalysis != null)
            {
                status = otherAnalysis.Criteria;
                foreach (var crit in status.CriterionList)
                {
                    incorporatedAnalysis.AddCriterion(crit);
                }
            }

            // Union of result names from both sides, deduplicated so that each name is replayed
            // only once per side.
            var allKeys = this.AvailableResults.ToList();
            if (otherAnalysis != null)
            {
                allKeys.AddRange(otherAnalysis.AvailableResults);
                allKeys = allKeys.Distinct().ToList();
            }

            foreach (var key in allKeys)
            {
                if (m_minValueResults.ContainsKey(key))
                {
                    // Replaying each side's min, max and critical results through AddResult reruns
                    // the envelope comparisons, so the merged min is the smaller of the two mins,
                    // and so on. Example: this min Actual 3, other min Actual 1, merged min 1.
                    // Each replay also adds its criterion again, on top of the criteria copied
                    // above.
                    incorporatedAnalysis.AddResult(key, this.GetAnalysisResult(key, Envelope.Min));
                    incorporatedAnalysis.AddResult(key, this.GetAnalysisResult(key, Envelope.Max));
                    incorporatedAnalysis.AddResult(key, this.GetAnalysisResult(key, Envelope.Critical));
                }

                if (otherAnalysis != null && otherAnalysis.AvailableResults.Contains(key))
                {
                    // The other side's critical result takes over only if its ratio exceeds this
                    // side's by more than the tolerance.
                    incorporatedAnalysis.AddResult(key, otherAnalysis.GetAnalysisResult(key, Envelope.Min));
                    incorporatedAnalysis.AddResult(key, otherAnalysis.GetAnalysisResult(key, Envelope.Max));
                    incorporatedAnalysis.AddResult(key, otherAnalysis.GetAnalysisResult(key, Envelope.Critical));
                }

            }

            // Freezes the merged result and removes duplicate errors and warnings.
            incorporatedAnalysis.FinishedBuilding();
            return incorporatedAnalysis;
        }

        public Crits Criteria
        {
            get
            {
                return m_status;
            }
        }

        public IReadOnlyList<ErrType> Errors
        {
            get
            {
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

        /// <summary>
        /// Called with the incoming name and value each time a critical entry already exists.
        /// </summary>
        protected abstract double CriticalRatioTolerance(ResName resultName, AnalysRes resultValue);

        public void AddCriterion(Crit criterion)
        {
            if (m_fullyBuilt)
            {
                throw new Exception("cannot modify object after FinishedBuilding()");
            }

            // WithCriterionAdded returns the updated Crits, which replaces the stored status.
            m_status = m_status.WithCriterionAdded(criterion);
        }

        public void AddResult(ResName resultName, AnalysRes resultValue)
        {
            if (m_fullyBuilt)
            {
                throw new Exception("cannot modify object after FinishedBuilding()");
            }

            AnalysRes oldResult;
            // The comparison is strict, so on a tie the earlier result stays: stored Actual 5 and
            // new Actual 5 leaves the stored one.
            if (!m_minValueResults.TryGetValue(resultName, out oldResult) || resultValue.Actual < oldResult.Actual)
            {
                m_minValueResults[resultName] = resultValue;
            }

            // Same tie rule as the min envelope: only a strictly larger Actual replaces the stored
            // maximum.
            if (!m_maxValueResults.TryGetValue(resultName, out oldResult) || resultValue.Actual > oldResult.Actual)
            {
                m_maxValueResults[resultName] = resultValue;
            }

            // A ratio within the tolerance of the stored critical one does not replace it.
            if (!m_criticalResults.TryGetValue(resultName, out oldResult) ||
                resultValue.DemandCapacityRatio > oldResult.DemandCapacityRatio + CriticalRatioTolerance(resultName, resultValue))
            {
                // Example: stored ratio 0.90 with tolerance 0.01: a new 0.905 does not replace it,
                // while 0.92 does.
                m_criticalResults[resultName] = resultValue;
            }

            // The criterion is recorded for every result added, even when none of the envelopes
            // changed.
            AddCriterion(resultValue.Criterion);
        }

        public void AddError(ErrType error)
        {
            if (m_fullyBuilt)
            {
                throw new Exception("cannot modify object after FinishedBuilding()");
            }

            m_errors.Add(error);
        }

        public void AddWarning(WarnType warning)
        {
            if (m_fullyBuilt)
            {
                throw new Exception("cannot modify object after FinishedBuilding()");
            }

            m_warnings.Add(warning);
        }

        public void FinishedBuilding()
        {
            m_fullyBuilt = true;
            // Duplicates are judged by the default equality of ErrType and WarnType.
            m_errors = m_errors.Distinct().ToList();
            m_warnings = m_warnings.Distinct().ToList();
        }
    }
}
