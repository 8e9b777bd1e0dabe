using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    ///<summary>
    /// This is the temp span design spec object to enable passing current criteria and bar size configurations into the independent refresh under spec-only mode
    ///</summary>
    internal class CsaTempSpanDesignSpecData : TempSpanDesignSpecData<CsaSpanDesignSpec, CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, IInternalCsaRebarDesignSpec, CsaTempRebarDesignSpecData, CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaCriteria, BarPosition, StressStrainCurveType>
    {
        /// <summary>
        /// Adds nothing to the base. It fixes the CSA spec, cross section, rebar and criteria types
        /// for the generic span data.
        /// </summary>
        public CsaTempSpanDesignSpecData()
        {
        }
    }
}
