using ASSteelDesignLibrary;
using MathExtensions;

namespace AS4100_98
{
    /// <summary>
    /// Bending designer for a tapered built-up I-member, tied to the tapered moment amplification
    /// designer.
    /// </summary>
    internal class CTaperedDesignerBending : CDesignerBending<CMemberBuiltUpTaperedI>
    {
        public CTaperedDesignerBending(IDesignCode DesignCode, SteelDesignLibrary.IResultCalculator ResultCalculator,
            CMemberBuiltUpTaperedI Member, IForce Force, CTaperedDesignerMomentAmplification DesignerMomentAmplification) :
            base(DesignCode, ResultCalculator, Member, Force, DesignerMomentAmplification)
        {
        }
    }
}
