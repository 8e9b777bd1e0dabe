using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.CsaA23_3_10
{
    ///<summary>
    /// This is the temp cross section design spec object to enable passing current criteria and bar size configurations into the independent refresh under spec-only mode
    ///</summary>
    internal class CsaTempCrossSectionDesignSpecData : TempCrossSectionDesignSpecData<CsaCrossSectionDesignSpec, CsaTempCrossSectionDesignSpecData, CsaTempRebarDesignSpecData, IInternalCsaRebarDesignSpec, CsaRebarSection, CsaRebarSectionComponent, CsaIndividualRebarSection, CsaCriteria, BarPosition, StressStrainCurveType>
    {
        /// <summary>
        /// Leaves every member at the defaults set by the generic base.
        /// </summary>
        public CsaTempCrossSectionDesignSpecData()
        {
        }

        /// <summary>
        /// Hands the spec to the base constructor. What is taken from the spec, and how, is decided
        /// there rather than in this class.
        /// </summary>
        public CsaTempCrossSectionDesignSpecData(CsaCrossSectionDesignSpec designSpec)
            : base(designSpec)        
        {
        }
    }
}
