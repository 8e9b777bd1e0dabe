using ASSteelDesignLibrary;
using MathExtensions;

namespace AS4100_98
{
    /// <summary>
    /// Axial tension designer for a tapered built-up I-member. It uses the base logic unchanged.
    /// </summary>
    internal class CTaperedDesignerAxialTension : CDesignerAxialTension<CMemberBuiltUpTaperedI>
    {
        public CTaperedDesignerAxialTension(IDesignCode DesignCode, SteelDesignLibrary.IResultCalculator ResultCalculator,
            CMemberBuiltUpTaperedI Member, IForce Force) : base(DesignCode, ResultCalculator, Member, Force)
        {
        }
    }
}
