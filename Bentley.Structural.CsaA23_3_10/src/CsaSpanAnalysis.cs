/*
 * Holds a span's per-section analyses, their span ratios, and span-level errors and warnings. It
 * can merge two analyses of the same span section by section. A merge requires equal section
 * counts and exactly equal span ratios. Each pair is combined by the section analysis's own merge,
 * and the error and warning lists are rebuilt from the merged sections.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using Bentley.Structural.ConcreteDesignCore;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    //! Concrete span analysis implementation class.
    internal class CsaSpanAnalysis :
        SpanAnalysis
            <
                CsaSpanAnalysis, CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis,
                CsaAnalysisResult, CsaError, CsaWarning, 
                CsaCriterion, CsaCriteria, CsaResultName, DesignRule
            >,
        ICsaSpanAnalysis
    {
        #region Loads From File (Serialization/Deserialization) methods and constructors

        private CsaSpanAnalysis() { }

        /// <summary>
        /// Section analyses and span ratios are paired by position.
        /// </summary>
        public CsaSpanAnalysis(IEnumerable<CsaCrossSectionAnalysis> sectionAnalyses, IEnumerable<double> spanRatios,
                                IEnumerable<CsaError> errors, IEnumerable<CsaWarning> warnings)
            :base(sectionAnalyses, spanRatios, errors, warnings)
        {
        }

        #endregion

        #region ICsaSpanAnalysis interface overrides

        public IReadOnlyList<ICsaCrossSectionAnalysis> SectionAnalyses { get { return base.SectionAnalyses; } }
        public ICsaCriteria Criteria { get { return base.Criteria; } }

        #endregion

        #region Analysis Update/Incorporation

        /// <summary>
        /// Returns one of the inputs when either side is empty, and a new analysis otherwise.
        /// Neither input is modified.
        /// </summary>
        public override CsaSpanAnalysis WithAnalysisIncorporated(CsaSpanAnalysis otherAnalysis)
        {
            // A null or empty other analysis leaves this one as it is.
            if (otherAnalysis == null || otherAnalysis.SectionAnalyses.Count == 0)
            {
                // no change
                return 
                    this;
            }

            // With no sections here, the other analysis is returned whole, including its own
            // errors and warnings.
            if (SectionAnalyses.Count == 0)
            {
                // easy - nothing to update
                return
                    otherAnalysis;
            }

            // Sections are paired by index, so a count mismatch throws rather than pairing the
            // wrong sections.
            if (this.SectionAnalyses.Count != otherAnalysis.SectionAnalyses.Count)
            {
                throw new Exception("Inconsistent section analysis count in SpanAnalysis.WithAnalysisIncorporated");
            }

            List<CsaCrossSectionAnalysis> newSectionAnalyses = new List<CsaCrossSectionAnalysis>();

            List<CsaError> consolidatedErrors = new List<CsaError>();
            List<CsaWarning> consolidatedWarnings = new List<CsaWarning>();

            // The loop runs over SpanRatios but indexes SectionAnalyses, so the two lists are
            // taken to be the same length.
            for (int sectionIndex = 0; sectionIndex < this.SpanRatios.Count; ++sectionIndex)
            {
                double myRatio = this.SpanRatios[sectionIndex];
                double otherRatio = otherAnalysis.SpanRatios[sectionIndex];
                // This is an exact floating-point comparison, so 0.5 against 0.5000001 throws.
                if (myRatio != otherRatio)
                {
                    throw new Exception("Inconsistent span ratios in SpanAnalysis.WithAnalysisIncorporated");
                }

                CsaCrossSectionAnalysis myCrossSectionAnalysis = (CsaCrossSectionAnalysis)this.SectionAnalyses[sectionIndex];
                CsaCrossSectionAnalysis otherCrossSectionAnalysis = (CsaCrossSectionAnalysis)otherAnalysis.SectionAnalyses[sectionIndex];

                CsaCrossSectionAnalysis combinedSectionAnalysis = myCrossSectionAnalysis.WithAnalysisIncorporated(otherCrossSectionAnalysis);
                // Span-level errors and warnings come only from the merged sections, so the
                // span-level lists of either input are not carried over directly.
                consolidatedErrors.AddRange(combinedSectionAnalysis.Errors);
                consolidatedWarnings.AddRange(combinedSectionAnalysis.Warnings);
                newSectionAnalyses.Add(combinedSectionAnalysis);
            }
            // remove duplicates
            consolidatedErrors = consolidatedErrors.Distinct().ToList();
            // Distinct uses each type's default equality and keeps the order of first appearance.
            // An item reported by several sections stays once only if its Equals treats the copies
            // as equal.
            consolidatedWarnings = consolidatedWarnings.Distinct().ToList();

            return
                new CsaSpanAnalysis(newSectionAnalyses, this.SpanRatios, consolidatedErrors, consolidatedWarnings);
        }
        #endregion
    }
}
