using System;
using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// ICrossSectionDesignRuleAnalysis provides a set of demand-capacity ratios for a design check of a Cross Section against
    /// specific Criteria - such as ACI 318-14 Section 18 seismic provisions. The design check involves a number of equations
    /// that provide a demand capacity ratio less than or equal to 1.0. In addition to the demand - capacity ratios described above, the analysis
    /// calculation can also return values associted with the design check, such as the required force,
    /// capacity force, etc for inspection by the user.
    /// </summary>
    /// <typeparam name="SectDesRuleAnalys">User defined cross section design rule analysis type</typeparam>
    /// <typeparam name="AnalysRes">User defined cross section analysis result type</typeparam>
    /// <typeparam name="ErrType">User defined error type</typeparam>
    /// <typeparam name="WarnType">User defined warning type</typeparam>
    /// <typeparam name="Crit">User defined criteria</typeparam>
    /// <typeparam name="Crits">User defined criteria container type</typeparam>
    /// <typeparam name="ResName">User defined type for analysis result names</typeparam>
    public interface ICrossSectionDesignRuleAnalysis<SectDesRuleAnalys,      // CrossSectionDesignRuleAnalysis
                                                     AnalysRes,              // AnalysisResult, Demand
                                                     ErrType, WarnType, Crit, Crits, ResName>
    {
        /// <summary>
        /// Records one named result; several entries with the same name are reduced by envelope
        /// when read back.
        /// </summary>
        void AddResult(ResName resultName, AnalysRes resultValue);

        /// <summary>
        /// Records an error from the design check.
        /// </summary>
        void AddError(ErrType error);

        /// <summary>
        /// Records a warning from the design check.
        /// </summary>
        void AddWarning(WarnType warning);

        /// <summary>
        /// Lists names of results that are available in this object
        /// </summary>
        IReadOnlyList<ResName> AvailableResults { get; }

        /// <summary>
        /// Gets the Max or Min demand associated with the Envelope. Throws exception
        /// if no results available with the specified name.
        /// <param name="resultName">Analysis result name</param>
        /// <param name="envelope">Specifies whether to return Max or Minimum value for the criteria</param>
        /// <returns>specified demand</returns>
        AnalysRes GetAnalysisResult(ResName resultName, Envelope envelope);

        /// <summary>
        /// Similar to .NET Nullable design where default is null if value is not set, the first() value will always win
        /// subsequent additions will be nothing, nothing needed there, leaving first in place.
        /// when combining with an anlysis that has no demand, the first demand wins
        /// when both have demands, maximum of the demands wins
        /// </summary>
        /// <param name="otherAnalysis"></param>
        /// <returns></returns>
        SectDesRuleAnalys WithAnalysisIncorporated(SectDesRuleAnalys otherAnalysis);

        /// <summary>
        /// Criteria accumulated through AddCriterion.
        /// </summary>
        Crits Criteria { get; }

        /// <summary>
        /// Errors and warnings recorded through AddError and AddWarning.
        /// </summary>
        IReadOnlyList<ErrType> Errors { get; }
        IReadOnlyList<WarnType> Warnings { get; }

        /// <summary>
        /// Adds criterion if not already added, throws exception if attempt is made to add different type
        /// of criteria that has been previously added
        /// </summary>
        /// <param name="criterion"></param>
        void AddCriterion(Crit criterion);

        /// <summary>
        /// Closes building so that the recorded errors and warnings become available.
        /// </summary>
        void FinishedBuilding();
    }
}
