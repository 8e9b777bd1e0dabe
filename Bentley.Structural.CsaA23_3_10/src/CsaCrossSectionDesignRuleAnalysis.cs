/*
 * Per-design-rule CSA analysis that exposes criteria and results through CSA interfaces. It also
 * gives the base a critical-ratio tolerance for each result name: 0.005 for shear and torsion
 * steel densities, shear and torsion resistances and stirrup spacings, and 0.0001 for every other
 * result.
 */
using System.Linq;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
  {
  internal class CsaCrossSectionDesignRuleAnalysis : CrossSectionDesignRuleAnalysis<CsaCrossSectionDesignRuleAnalysis, CsaAnalysisResult, CsaError, CsaWarning, CsaCriterion, CsaCriteria, CsaResultName>,
                                                  ICsaCrossSectionDesignRuleAnalysis
    {
    public CsaCrossSectionDesignRuleAnalysis()
      : base()
      {
      }

    public new ICsaCriteria Criteria
      {
      get { return base.Criteria; }
      }

    /// <summary>
    /// Converts the envelope with SC.Cast before handing it to the base lookup.
    /// </summary>
    public new ICsaAnalysisResult GetAnalysisResult(CsaResultName resultName, Envelope envelope)
      {
      return base.GetAnalysisResult(resultName, SC.Cast(envelope));
      }

    /// <summary>
    /// Any result name not listed in the switch, including names added later, gets the tighter
    /// 0.0001 tolerance.
    /// </summary>
    override protected double CriticalRatioTolerance(CsaResultName resultName, CsaAnalysisResult resultValue)
      {
      switch (resultName)
        {
        case CsaResultName.AsvShearDensityX:
        case CsaResultName.AsvShearDensityY:
        case CsaResultName.AsvTorsionDensityX:
        case CsaResultName.AsvTorsionDensityY:
        case CsaResultName.VrX:
        case CsaResultName.VrY:
        case CsaResultName.Tr:
        case CsaResultName.MaxStirrupSpacingY:
        case CsaResultName.MaxStirrupSpacingX:
          return 0.005;
        default:
          return 0.0001;
        }
      }
    }
  }
