/*
 * Ties the generic TempCrossSectionDesignSpecData base to the Nbr cross-section, rebar and
 * criteria types, and adds only a parameterless constructor. All behavior comes from the base.
 */
namespace Bentley.Structural.Nbr6118_07
{
    using Bentley.Structural.ConcreteDesignCore;
    
    internal class NbrTempCrossSectionDesignSpecData
        : TempCrossSectionDesignSpecData
        <
            NbrCrossSectionDesignSpec,
            NbrTempCrossSectionDesignSpecData, 
            NbrTempRebarDesignSpecData, 
            IInternalNbrRebarDesignSpec,
            NbrRebarSection,
            NbrRebarSectionComponent,
            NbrIndividualRebarSection,
            NbrCriteria,
            BarPosition,
            StressStrainCurveType
        >
    {
        /// <summary>
        /// Calls the base parameterless constructor and does nothing else.
        /// </summary>
        public NbrTempCrossSectionDesignSpecData() : base()
        {
        }
    }
}
