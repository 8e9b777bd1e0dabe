using ASSteelDesignLibrary;

namespace AS4100_98
{
    /// <summary>
    /// Axial compression designer for a tapered built-up I-member. It uses the base logic
    /// unchanged.
    /// </summary>
    internal class CTaperedDesignerAxialCompression : CDesignerAxialCompression<CMemberBuiltUpTaperedI>
    {
        public CTaperedDesignerAxialCompression(IDesignCode DesignCode, SteelDesignLibrary.IResultCalculator ResultCalculator,
            CMemberBuiltUpTaperedI Member, IForce Force)
            : base(DesignCode, ResultCalculator, Member, Force)
        {
        }
    }
}
