/*
 * Specifies transverse reinforcement for a cross section: one individual rebar section for X, one
 * for Y, and a TransverseRebarType that the base receives as its integer value. Everything else
 * comes from the generic base.
 */
using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
   {
    #region NbrCrossSectionDesignSpec

   internal class NbrCrossSectionDesignSpec : CrossSectionDesignSpec<NbrRebarSection, NbrCrossSectionDesignSpec, NbrTempCrossSectionDesignSpecData, IInternalNbrRebarDesignSpec, NbrTempRebarDesignSpecData,
                                                                     NbrRebarSectionComponent, NbrIndividualRebarSection, NbrRebarMaterial, NbrCriteria, BarPosition, StressStrainCurveType>, INbrCrossSectionDesignSpec
      {
      public NbrCrossSectionDesignSpec (NbrIndividualRebarSection transverseIndividualRebarSectionX, NbrIndividualRebarSection transverseIndividualRebarSectionY, TransverseRebarType rebarType)
         :
         base (transverseIndividualRebarSectionX, transverseIndividualRebarSectionY, (int)rebarType)
         {
         }
      }

    #endregion
   }
