using ASSteelDesignLibrary;
using SteelDesignLibrary;
using MathExtensions;

namespace AS4100_98
{
    /// <summary>
    /// Moment amplification designer for a tapered built-up I-member. It uses the base logic
    /// unchanged.
    /// </summary>
    internal class CTaperedDesignerMomentAmplification : CDesignerMomentAmplification<CMemberBuiltUpTaperedI>
    {
        public CTaperedDesignerMomentAmplification(IDesignCode DesignCode, IResultCalculator ResultCalculator,
            CMemberBuiltUpTaperedI Member, IForce Force) : base(DesignCode, ResultCalculator, Member, Force)
        {
        }
    }
}
