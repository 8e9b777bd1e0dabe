using System.Collections.Generic;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Capacity and demand values for parameters of design for one design rule.
    /// </summary>
    public interface INbrCrossSectionDesignRuleAnalysis
    {
        /// <summary>
        /// The result names that can be passed to GetAnalysisResult for this design rule.
        /// </summary>
        IReadOnlyList<NbrResultName> AvailableResults { get; }

        INbrCriteria Criteria { get; }

        IReadOnlyList<NbrWarning> Warnings { get; }

        IReadOnlyList<NbrError> Errors { get; }

        /// <summary>
        /// The envelope selects whether the minimum, maximum or critical combination of demand and
        /// capacity is returned.
        /// </summary>
        INbrAnalysisResult GetAnalysisResult(NbrResultName resultName, Envelope envelope);
    }
}
