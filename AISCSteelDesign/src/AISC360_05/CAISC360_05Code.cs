/*
 * Provides the AISC 360 design operations on top of one design-code object. The Cb, Cm, B1, B2 and
 * Pe calculations pass their arguments unchanged to that object, and the two factory methods build
 * members from it. Both factories create their objects in dependency order: a fresh criteria
 * object, then a classification from the section and material, then intermediate results from
 * both, then capacities from all of these, and finally the member. One criteria instance is handed
 * to every step, so the member, its intermediate results and its capacities all read the same
 * settings. The class also serves the 360-10 interface; the edition depends only on the
 * design-code object it is given.
 */
using SteelCollection;
using AISCSteelDesign;
using AISCSteelDesign.AISC360_05.DesignCode;
using AISCSteelDesign.AISC360_10;
using AISCSteelDesign.AISC360_05.Tapered;


namespace AISCSteelDesign.AISC360_05
{
    /// <summary>
    /// Class used for designing steel members according AISC 360-05.
    /// </summary>
    internal class CAISC360_05Code : CAISCCode<CAISC360DesignMember, IAISC360DesignMember>, IAISC360_05Code, IAISC360_10Code
    {
        /// <summary>
        /// Set once in the constructor; every calculation and every member created here uses this
        /// one instance.
        /// </summary>
        private readonly CDesignCode360_05 mDesignCode;
        public CAISC360_05Code(CDesignCode360_05 DesignCode)
        {
            mDesignCode = DesignCode;
        }

        /// <summary>
        /// Arguments pass through unchanged, so any checks on them happen in the design-code
        /// object.
        /// </summary>
        public double CalculateCb(double MA, double MB, double MC, double Mmax)
        {
            return mDesignCode.CalculateCb(MA, MB, MC, Mmax);
        }

        public double CalculateCbForBuiltUpI(double MA, double MB, double MC, double Mmax, bool SimpleCurvature, ISteelBuiltUpISection Section)
        {
            return mDesignCode.CalculateCbForBuiltUpI(MA, MB, MC, Mmax, SimpleCurvature, Section);
        }

        public double CalculateCm(double Mi, double Mj, bool TransverseLoading)
        {
            return mDesignCode.CalculateCm(Mi, Mj, TransverseLoading);
        }

        public double CalculateB1(double Cm, double Pr, double sPe1)
        {
            return mDesignCode.CalculateB1(Cm, Pr, sPe1);
        }

        public double CalculateB2(double sPnt, double sPe2)
        {
            return mDesignCode.CalculateB2(sPnt, sPe2);
        }

        public double CalculatePe(double ElasticityModulus, double Ir, double L33)
        {
            return mDesignCode.CalculatePe(ElasticityModulus, Ir, L33);
        }

        public double CalculatePeInertiaLocation(double IrLarge, double IrSmall, double L33)
        {
            return mDesignCode.CalculatePeInertiaLocation(IrLarge, IrSmall, L33);
        }

        /// <summary>
        /// Each call builds a new, independent set of helper objects, so two members never share a
        /// classification, criteria or capacities.
        /// </summary>
        protected override CAISC360DesignMember CreateNewMember(ISteelSection Section, ISteelMaterial Material)
        {
            CAISC360DesignCriteria DesignCriteria = new CAISC360DesignCriteria();
            CAISC360SectionClassification SectionClassification = new CAISC360SectionClassification(mDesignCode, Section, Material);
            // Intermediate results need the classification, and capacities need the intermediate
            // results, so these constructions must stay in this order.
            CAISC360MemberIntermediateResults MemberIntermediateResults = new CAISC360MemberIntermediateResults(mDesignCode, 
                                                                                                                Section, 
                                                                                                                Material, 
                                                                                                                SectionClassification, 
                                                                                                                DesignCriteria);
            CAISC360MemberCapacities MemberCapacities = new CAISC360MemberCapacities(mDesignCode, 
                                                                                    Section, 
                                                                                    Material, 
                                                                                    SectionClassification, 
                                                                                    DesignCriteria, 
                                                                                    MemberIntermediateResults);

            return new CAISC360DesignMember(Section, Material, SectionClassification, MemberCapacities, DesignCriteria);
        }

        public IAISC360DesignTaperedMember CreateTaperedMember(ISteelBuiltUpISection Section, ISteelMaterial Material)
        {
            CAISC360TaperedDesignCriteria DesignCriteria = new CAISC360TaperedDesignCriteria();
            CAISC360SectionClassification SectionClassification = new CAISC360SectionClassification(mDesignCode, Section, Material);
            CAISC360TaperedMemberIntermediateResults MemberIntermediateResults = new CAISC360TaperedMemberIntermediateResults(mDesignCode, 
                                                                                                                Section, 
                                                                                                                Material, 
                                                                                                                SectionClassification, 
                                                                                                                DesignCriteria);
            CAISC360TaperedMemberCapacities MemberCapacities = new CAISC360TaperedMemberCapacities(mDesignCode, 
                                                                                    Section, 
                                                                                    Material, 
                                                                                    SectionClassification, 
                                                                                    DesignCriteria,
                                                                                    MemberIntermediateResults);

            // The tapered member receives the tapered objects, which its base class also stores
            // under their prismatic types.
            return new CAISC360DesignTaperedMember(Section, Material, SectionClassification, MemberCapacities, DesignCriteria);
        }
    }
}
