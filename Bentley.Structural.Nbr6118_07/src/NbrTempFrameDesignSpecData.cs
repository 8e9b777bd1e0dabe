/*
 * Ties the generic TempFrameDesignSpecData base to the Nbr frame, span, cross-section and rebar
 * types. The only member it adds is a parameterless constructor that calls the base one, so all
 * behavior comes from the base.
 */
namespace Bentley.Structural.Nbr6118_07
{
    using Bentley.Structural.ConcreteDesignCore;
    
    internal class NbrTempFrameDesignSpecData 
        : TempFrameDesignSpecData
        <
            NbrFrameDesignSpec,
            NbrSpanDesignSpec,
            NbrTempSpanDesignSpecData, 
            NbrCrossSectionDesignSpec,
            NbrTempCrossSectionDesignSpecData, 
            IInternalNbrRebarDesignSpec,
            NbrTempRebarDesignSpecData,
            NbrRebarSection,
            NbrRebarSectionComponent,
            NbrIndividualRebarSection,
            NbrCriteria,
            BarPosition,
            StressStrainCurveType
        >
    {
        public NbrTempFrameDesignSpecData() : base()
        {
        }
    }
    
}
