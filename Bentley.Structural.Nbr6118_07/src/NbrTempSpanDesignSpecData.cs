/*
 * Ties the generic TempSpanDesignSpecData base to the Nbr span, cross-section and rebar types. It
 * adds only a parameterless constructor that calls the base.
 */
namespace Bentley.Structural.Nbr6118_07
{
    using Bentley.Structural.ConcreteDesignCore;
    
    internal class NbrTempSpanDesignSpecData
        : TempSpanDesignSpecData
        <
            NbrSpanDesignSpec,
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
        public NbrTempSpanDesignSpecData() : base()
        {
        }
    }
}
