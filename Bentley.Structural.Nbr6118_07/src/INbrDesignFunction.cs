using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The core design function closed over the NBR types.
    /// </summary>
    internal interface INbrDesignFunction : IDesignFunction<NbrConcreteSection, NbrRebarSection, NbrCrossSectionDesignRuleAnalysis, NbrCriterion, NbrCrossSectionForce, StressStrainCurveType>
    {
    }
}
