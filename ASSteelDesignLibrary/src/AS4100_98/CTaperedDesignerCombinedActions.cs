using ASSteelDesignLibrary;
using MathExtensions;

namespace AS4100_98
{
    /// <summary>
    /// Combined actions designer for a tapered member. Every component designer it takes must be
    /// the tapered version, so that all checks use the same member.
    /// </summary>
    internal class CTaperedDesignerCombinedActions : CDesignerCombinedActions<CMemberBuiltUpTaperedI>
    {
        public CTaperedDesignerCombinedActions(IDesignCode DesignCode, SteelDesignLibrary.IResultCalculator ResultCalculator,
            CMemberBuiltUpTaperedI Member, IForce Force, CTaperedDesignerBending DesignerBending,
                CTaperedDesignerAxialCompression DesignerAxialCompression, CTaperedDesignerAxialTension DesignerAxialTension,
                    CTaperedDesignerMomentAmplification DesignerMomentAmplification)
            : base(DesignCode, ResultCalculator, Member, Force, DesignerBending,
                DesignerAxialCompression, DesignerAxialTension, DesignerMomentAmplification)
        {
        }
    }
}
