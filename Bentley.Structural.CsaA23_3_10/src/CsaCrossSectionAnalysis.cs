/*
 * Exposes the generic cross-section analysis through CSA interfaces, returning per-design-rule
 * analyses, the list of all of them and the combined criteria typed as
 * ICsaCrossSectionDesignRuleAnalysis and ICsaCriteria.
 */
using System.Collections.Generic;
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
  {
  internal class CsaCrossSectionAnalysis : CrossSectionAnalysis<CsaCrossSectionAnalysis, CsaCrossSectionDesignRuleAnalysis, CsaAnalysisResult, CsaError, CsaWarning,
                                              CsaCriterion, CsaCriteria, CsaResultName, DesignRule>, ICsaCrossSectionAnalysis
    {

    public CsaCrossSectionAnalysis()
      : base()
      {
      }

    /// <summary>
    /// Looks up the analysis for one design rule through the base GetResult and returns it through
    /// its CSA interface.
    /// </summary>
    public new ICsaCrossSectionDesignRuleAnalysis DesignRuleAnalysis(DesignRule designRule)
      {
      return GetResult(designRule);
      }

    public new IReadOnlyList<ICsaCrossSectionDesignRuleAnalysis> DesignRuleAnalyses()
      {
      return base.DesignRuleAnalyses();
      }

    public new ICsaCriteria Criteria
      {
      get { return base.Criteria; }
      }
    }
  }
