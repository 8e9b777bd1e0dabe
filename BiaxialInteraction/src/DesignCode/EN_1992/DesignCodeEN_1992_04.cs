/*
 * Applies the EN 1992 compression limit to an interaction surface by passing it to
 * CompressionLimitEN_1992_04 and returning that object's result.
 */
using BiaxialInteraction.Sections;
using BiaxialInteraction.Materials;
using MathExtensions;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode.EN_1992
{
    public class DesignCodeEN_1992_04
    {
        public InteractionSurface EnforceCompressionLimit (
            InteractionSurface interactionSurface)
        {
            CompressionLimitEN_1992_04 compLimitEN_1992_04 = new CompressionLimitEN_1992_04(interactionSurface);
            return compLimitEN_1992_04.EnforceCompressionLimit ();
        }
    }
}
