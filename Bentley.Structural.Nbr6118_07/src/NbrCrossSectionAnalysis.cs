/*
 * Keeps analysis results per DesignRule through the generic base. DesignRuleAnalysis returns the
 * base's stored result for a rule, typed as INbrCrossSectionDesignRuleAnalysis.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrCrossSectionAnalysis

   internal class NbrCrossSectionAnalysis : CrossSectionAnalysis<NbrCrossSectionAnalysis, NbrCrossSectionDesignRuleAnalysis, NbrAnalysisResult, NbrError, NbrWarning, NbrCriterion, NbrCriteria, NbrResultName, DesignRule>, INbrCrossSectionAnalysis
      {
      public NbrCrossSectionAnalysis ()
         :
         base ()
         {
         }

      #region INbrCrossSectionAnalysis

      public INbrCrossSectionDesignRuleAnalysis DesignRuleAnalysis (DesignRule designRule)
         {
         return GetResult (designRule);
         }

      #endregion
      }

    #endregion
   }
