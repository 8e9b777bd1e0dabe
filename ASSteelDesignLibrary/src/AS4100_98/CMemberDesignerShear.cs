/*
 * Fixes the generic shear designer to the plain member type and pairs it with that type's bending
 * and moment amplification designers; all behaviour comes from the base class.
 */
using ASSteelDesignLibrary;

namespace AS4100_98
{
    internal class CMemberDesignerShear : CDesignerShear<CMember>
    {
        public CMemberDesignerShear(IDesignCode DesignCode, SteelDesignLibrary.IResultCalculator ResultCalculator,
            CMember Member, IForce Force,
            CMemberDesignerBending DesignerBending, CMemberDesignerMomentAmplification DesignerMomentAmplification) :
                base(DesignCode, ResultCalculator, Member, Force, DesignerBending, DesignerMomentAmplification)
        {
        }
    }
}
