/*
 * Wraps a single AISC 341-05 design code object and exposes its calculations through the
 * IAISC341_05Code interface. Each Calculate method passes its arguments unchanged to that object
 * and returns its result. The two factory methods give the same object to every design member and
 * rigid-frame joint they build.
 */
using AISCSteelDesign.AISC341_05.DesignCode;
using SteelCollection;
using MathExtensions;

namespace AISCSteelDesign.AISC341_05
{
    class CAISC341_05Code : CAISCCode<CAISC341DesignMember, IAISC341DesignMember>, IAISC341_05Code
    {
        /// <summary>
        /// Set once in the constructor and shared by all members and joints built here.
        /// </summary>
        private readonly CDesignCode341_05 mDesignCode;

        public CAISC341_05Code(CDesignCode341_05 DesignCode)
        {
            // A null argument is stored as is, and the Calculate methods would then throw
            // NullReferenceException.
            mDesignCode = DesignCode;
        }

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
        /// Overrides the base class factory so that a member built from a section and material
        /// carries this instance's design code.
        /// </summary>
        protected override CAISC341DesignMember CreateNewMember(ISteelSection Section, ISteelMaterial Material)
        {

            return new CAISC341DesignMember(mDesignCode, Section, Material);
        }

        /// <summary>
        /// The four members are passed on in the same order, with no checks made here.
        /// </summary>
        public IAISC341RigidFrameJoint CreateJoint(IAISC341DesignMember BotColumn, IAISC341DesignMember TopColumn, IAISC341DesignMember Beam1, IAISC341DesignMember Beam2)
        {
           return new CAISC341RigidFrameJoint(mDesignCode, BotColumn, TopColumn, Beam1, Beam2);
        }


        
    }
}
