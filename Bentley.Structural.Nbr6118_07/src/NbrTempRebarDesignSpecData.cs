/*
 * Ties the generic TempRebarDesignSpecData base to the Nbr rebar and criteria types, adding only a
 * parameterless constructor that calls the base.
 */
namespace Bentley.Structural.Nbr6118_07
{
    using Bentley.Structural.ConcreteDesignCore;
    
    internal class NbrTempRebarDesignSpecData
        : TempRebarDesignSpecData
        <
            NbrTempRebarDesignSpecData,
            IInternalNbrRebarDesignSpec,  
            NbrRebarSectionComponent,
            NbrIndividualRebarSection,
            NbrCriteria,
            StressStrainCurveType
        >
    {
        public NbrTempRebarDesignSpecData() : base()
        {
        }
    }
}
