/*
 * Stores the intermediate results passed to the constructor and hands them to the base class
 * through GetIntermediateResults, so every base-class strength that needs them reads from this one
 * object. The IntermediateResults property exposes the same object through its interface.
 */
using AISCSteelDesign.AISC360_05.DesignCode;
using SteelCollection;

namespace AISCSteelDesign.AISC360_05
{
    internal class CAISC360MemberCapacities : CAISCMemberCapacities, IAISC360MemberCapacities
    {
        private CAISC360MemberIntermediateResults mIntermediateResults;

        public CAISC360MemberCapacities(AISC360_05.DesignCode.CDesignCode360_05 DesignCode, ISteelSection Section,
                                        ISteelMaterial Material, CAISC360SectionClassification SectionClassification,
                                        CAISC360DesignCriteria DesignCriteria, CAISC360MemberIntermediateResults IntermediateResults) :
                                        base(DesignCode, Section, Material, SectionClassification, DesignCriteria)
        {
            mIntermediateResults = IntermediateResults;
        }

        /// <summary>
        /// Base-class properties call this on every read, so values changed in the stored results
        /// show up in capacities read afterward.
        /// </summary>
        protected override CAISC360MemberIntermediateResults GetIntermediateResults()
        {
            return mIntermediateResults;
        }

        public IAISC360MemberIntermediateResults IntermediateResults
        {
            get 
            {
                return mIntermediateResults;
            }
        }
    }
}
