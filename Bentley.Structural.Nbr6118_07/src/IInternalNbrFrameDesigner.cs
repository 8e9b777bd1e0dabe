using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// The core frame designer closed over the NBR types.
    /// </summary>
    internal interface IInternalNbrFrameDesigner : IFrameDesigner<IInternalNbrFrameDesigner, NbrFrame, NbrFrameDesign, NbrFrameAnalysis, NbrFrameForce, NbrFrameDesignSpec, NbrTempFrameDesignSpecData, NbrCriterion, StressStrainCurveType, DesignRule>
    {
    }
}
