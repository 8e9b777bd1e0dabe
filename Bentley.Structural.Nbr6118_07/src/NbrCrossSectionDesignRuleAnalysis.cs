/*
 * Wraps analysis results for one design rule and exposes its criteria and results as NBR
 * interfaces. GetAnalysisResult casts the envelope to the base's type before the lookup.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrCrossSectionDesignRuleAnalysis

   internal class NbrCrossSectionDesignRuleAnalysis : CrossSectionDesignRuleAnalysis<NbrCrossSectionDesignRuleAnalysis, NbrAnalysisResult, NbrError, NbrWarning, NbrCriterion, NbrCriteria, NbrResultName>, INbrCrossSectionDesignRuleAnalysis
      {
      public NbrCrossSectionDesignRuleAnalysis ()
         :
         base ()
         {
         }

      #region INbrCrossSectionDesignRuleAnalysis

      public INbrCriteria Criteria
         {
         get
            {
            return base.Criteria;
            }
         }

      public INbrAnalysisResult GetAnalysisResult (NbrResultName resultName, Envelope envelope)
         {
         return base.GetAnalysisResult (resultName, envelope.Cast ());
         }

      #endregion

      // so the controlling ratio for shear test is not same as moment and normal:
      protected override double CriticalRatioTolerance (NbrResultName resultName, NbrAnalysisResult resultValue)
         {
         // Shear capacity in X or Y gets a tolerance of 1e-3; every other result name gets 1e-4,
         // which is ten times tighter.
         switch (resultName)
            {
            case NbrResultName.ShearCapacityX:
            case NbrResultName.ShearCapacityY: return 1e-3;

            default: return 1e-4;
            }
         }
      }

    #endregion
   }
