/*
 * Applies the AS 3600 compression limit to an interaction surface and returns a new capped
 * surface, leaving the input's point array unchanged.
 */
namespace BiaxialInteraction.DesignCode.AS_3600
{
    public class DesignCodeAS_3600_01
    {
        public Surface.InteractionSurface EnforceCompressionLimit(Surface.InteractionSurface interactionSurface)
        {
            var compressionLimit = new CompressionLimitAS_3600_01(interactionSurface);

            return compressionLimit.EnforceCompressionLimit();
        }
    }
}
