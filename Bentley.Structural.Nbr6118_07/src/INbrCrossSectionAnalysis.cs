namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Analysis results for a given point on a span of concrete.
    /// </summary>
    public interface INbrCrossSectionAnalysis
    {
        /// <summary>
        /// Returns the cross-section design rule analysis results for the given design rule.
        /// </summary>
        INbrCrossSectionDesignRuleAnalysis DesignRuleAnalysis(DesignRule designRule);
    }
}
