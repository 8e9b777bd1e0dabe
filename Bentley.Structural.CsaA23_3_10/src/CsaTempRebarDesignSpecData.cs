using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    ///<summary>
    /// This is the temp rebar design spec object to enable passing current criteria and bar size configurations into the independent refresh under spec-only mode
    ///</summary>
    internal class CsaTempRebarDesignSpecData : TempRebarDesignSpecData<CsaTempRebarDesignSpecData, IInternalCsaRebarDesignSpec, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaCriteria, StressStrainCurveType>
    {
        /// <summary>
        /// Adds no state. All data lives in the generic base, which takes this type as its own
        /// first type argument.
        /// </summary>
        public CsaTempRebarDesignSpecData()
        {
        }
    }
}
