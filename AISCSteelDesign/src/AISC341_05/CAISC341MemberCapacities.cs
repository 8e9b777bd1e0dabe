/*
 * Extends the base member capacities with seismic checks. It keeps its own reference to the
 * seismic intermediate results, so the base-class hook and the interface property both hand out
 * that same object. It also classifies the material as seismic from its Ry value.
 */
using SteelCollection;

namespace AISCSteelDesign.AISC341_05
{
    internal class CAISC341MemberCapacities : AISC360_05.CAISC360MemberCapacities, IAISC341MemberCapacities
    {
        private readonly CAISC341MemberIntermediateResults mIntermediateResults;
        private readonly ISteelMaterial mMaterial;
        public CAISC341MemberCapacities(DesignCode.CDesignCode341_05 DesignCode, ISteelSection Section, ISteelMaterial Material, CAISC341SectionClassification SectionClassification, CAISC341DesignCriteria DesignCriteria, CAISC341MemberIntermediateResults IntermediateResults)
            :
            base(DesignCode, Section, Material, SectionClassification, DesignCriteria, IntermediateResults)
        {
            mMaterial = Material;
            mIntermediateResults = IntermediateResults;
        }
        /// <summary>
        /// Base-class calculations that call this hook get the seismic results object, so its
        /// overrides (brace strength and stiffness) take part in those calculations.
        /// </summary>
        protected override AISC360_05.CAISC360MemberIntermediateResults GetIntermediateResults()
        {
            return mIntermediateResults;
        }
        IAISC341MemberIntermediateResults IAISC341MemberCapacities.IntermediateResults
        {
            get
            {
                return mIntermediateResults;
            }
        }
        public bool IsSeismicMaterial
        {
            get
            {
                // True only for 1.0 < Ry <= 1.5. For example, Ry = 1.1 gives true, while Ry = 1.0
                // and Ry = 1.6 both give false.
                if (mMaterial.Ry > 1.0 && mMaterial.Ry <= 1.5)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
