using System;
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// The interface for Cross Section analysis
    /// </summary>
    /// <typeparam name="SectAnalys">User defined cross section analysis type</typeparam>
    /// <typeparam name="SectDesRuleAnalys">User defined cross section analysis type for design rules</typeparam>
    /// <typeparam name="RuleType">User defined design rule type</typeparam>
    /// <typeparam name="ErrType">User defined error type</typeparam>
    /// <typeparam name="WarnType">User defined warning type</typeparam>
    /// <typeparam name="Crits">User defined criteria container type</typeparam>
    /// <seealso cref="SectionAnalysis"/>
    public interface ICrossSectionAnalysis<SectAnalys,              // CrossSectionAnalysis
                                           SectDesRuleAnalys,       // CrossSectionDesignRuleAnalysis
                                           RuleType, ErrType, WarnType, Crits>
    {
        /// <summary>
        /// Design rules for which this.Demand has been calculated
        /// </summary>
        IReadOnlyList<RuleType> RuleTypes { get; }
        /// <summary>
        /// Errors and warnings are read-only views and are expected to be complete once building is
        /// finished.
        /// </summary>
        IReadOnlyList<ErrType> Errors { get; }
        IReadOnlyList<WarnType> Warnings { get; }
        /// <summary>
        /// Criteria under which the results were computed.
        /// </summary>
        Crits Criteria { get; }

        /// <summary>
        /// Stores the result of one design rule.
        /// </summary>
        void AddResult(RuleType designRule, SectDesRuleAnalys designRuleAnalysis);
        /// <summary>
        /// Fetches the result stored for a design rule.
        /// </summary>
        SectDesRuleAnalys GetResult(RuleType designRule);

        /// <summary>
        /// Similar to .NET Nullable design where default is null if value is not set, the first() value will always win
        /// subsequent additions will be nothing, nothing needed there, leaving first in place.
        /// when combining with an anlysis that has no demand, the first demand wins
        /// when both have demands, maximum of the demands wins
        /// </summary>
        /// <param name="otherAnalysis"></param>
        /// <returns></returns>
        SectAnalys WithAnalysisIncorporated(SectAnalys otherAnalysis);

        /// <summary>
        /// This method makes all the listed errors and warnings available in the analysis
        /// </summary>
        void FinishedBuilding();

    }
}
