using ASSteelDesignLibrary;
using MathExtensions;

namespace AS4100_98
{
    internal class CTaperedDesignerShear : CDesignerShear<CMemberBuiltUpTaperedI>
    {
        private readonly CMemberBuiltUpTaperedI mMember;

        protected override double GetForceVt()
        {
            // Adjusts the base Vt using the moment Mr through the member; the base calls
            // GetForceVt for its warning check and the PhiVvy and PhiVvmy capacities, so all of
            // them use this value.
            return mMember.VaryingSectionShearForce(base.GetForceVt(), GetForceMr());
        }

        public CTaperedDesignerShear(IDesignCode DesignCode, SteelDesignLibrary.IResultCalculator ResultCalculator,
            CMemberBuiltUpTaperedI Member, IForce Force, CTaperedDesignerBending Bending,
                CTaperedDesignerMomentAmplification MomentAmplification)
            : base(DesignCode, ResultCalculator, Member, Force, Bending, MomentAmplification)
        {
            mMember = Member;
        }
    }
}
