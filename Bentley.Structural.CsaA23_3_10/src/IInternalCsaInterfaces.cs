/*
 * Closes the core concrete design interfaces over the CSA section, force, criterion and spec
 * types, so internal code can name each generic contract by one short interface.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    /// <summary>
    /// Also extends the public ICsaRebarDesignSpec, so one implementation serves both.
    /// </summary>
    internal interface IInternalCsaRebarDesignSpec
        : IRebarDesignSpec<CsaTempRebarDesignSpecData, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaCriteria, StressStrainCurveType>, ICsaRebarDesignSpec
    {
    }

    internal interface IInternalCsaFrameDesigner
        : IFrameDesigner<IInternalCsaFrameDesigner, CsaFrame, CsaFrameDesign, CsaFrameAnalysis, CsaFrameForce, CsaFrameDesignSpec, CsaTempFrameDesignSpecData, CsaCriterion, StressStrainCurveType, DesignRule>
    {
    }

    internal interface IInternalCsaDesignFunction
        : IDesignFunction<CsaConcreteSection, CsaRebarSection, CsaCrossSectionDesignRuleAnalysis, CsaCriterion, CsaCrossSectionForce, StressStrainCurveType>
    {
    }
}
