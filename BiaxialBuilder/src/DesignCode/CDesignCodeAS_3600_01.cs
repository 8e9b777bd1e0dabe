/*
 * Applies AS 3600 limits to an interaction surface. EnforceCompressionLimit finds, for each angle
 * curve, the axial force at which eccentricity equals 5% of depth, and builds a new surface whose
 * points above that force are cut down to it by interpolation. EnforceReductionFactor hands the
 * surface to CReductionFactorAS_3600_01 and then resets the section rotation; Nomenclature
 * supplies the labels.
 */
namespace BiaxialInteraction.DesignCode
{
    internal class CDesignCodeAS_3600_01 : CDesignCode
    {
        private readonly INomenclature mNomenclature;

        private CReductionFactorAS_3600_01 mReductionFactor;

        public CDesignCodeAS_3600_01()
        {
            mNomenclature = new CNomenclatureAS_3600_01();
        }

        /// <summary>
        /// Walks one curve from its last point down to index 1 and returns P where eccentricity
        /// equals 0.05 times depth, interpolated between the last point below that threshold and
        /// the first point at or above it.
        /// </summary>
        private double GetCompresionLimit(
            Surface.IInteractionSurface InteractionSurface,
            int CurveI)
        {
            double LimitEccentricity;
            double Eccentricity;
            double PreviousEccentricity = 0;

            for (int ForceI = InteractionSurface.SurfaceData.ForceCount - 1;
                ForceI > 0;
                ForceI--)
            {
                // For example, a depth of 400 gives a threshold of 20.
                LimitEccentricity =
                    0.05 * InteractionSurface.SurfaceData[CurveI, ForceI].Depth;
                Eccentricity =
                    InteractionSurface.SurfaceData[CurveI, ForceI].Eccentricity;

                if (MathExtensions.MathEx.IsLessThan(Eccentricity, LimitEccentricity))
                {
                    // Kept as the eccentricity of point ForceI + 1 for the next iteration's
                    // interpolation.
                    PreviousEccentricity = Eccentricity;
                }
                else
                {
                    // For example, threshold 20, a previous point at eccentricity 10 with P 2000
                    // and this point at 30 with P 1000 give 2000 + (1000 − 2000)·(20 − 10)/(30 −
                    // 10) = 1500.
                    return
                        (InteractionSurface.SurfaceData[CurveI, ForceI].P -
                        InteractionSurface.SurfaceData[CurveI, ForceI + 1].P) /
                        (Eccentricity - PreviousEccentricity) * (LimitEccentricity -
                        PreviousEccentricity) +
                        InteractionSurface.SurfaceData[CurveI, ForceI + 1].P;
                }
            }

            // No point reached the threshold, so the limit is 0.
            return 0;
        }

        public override Surface.IInteractionSurface EnforceCompressionLimit(
            Surface.IInteractionSurface InteractionSurface)
        {
            // A new jagged array, so the input surface is not modified.
            var compressionSurface =
                new Surface.IForceLimit[InteractionSurface.SurfaceData.ThetaCount][];

            for (int ThetaI = 0;
                ThetaI < InteractionSurface.SurfaceData.ThetaCount;
                ThetaI++)
            {
                compressionSurface[ThetaI] =
                    new Surface.IForceLimit[InteractionSurface.SurfaceData.ForceCount];

                double CompressionLimit = GetCompresionLimit(
                    InteractionSurface,
                    ThetaI);

                for (int ForceI = 0;
                    ForceI < InteractionSurface.SurfaceData.ForceCount;
                    ForceI++)
                {
                    // A point above the limit is replaced by the point where the segment from the
                    // previously written point reaches P equal to the limit.
                    if (MathExtensions.MathEx.IsGreaterThan(
                        InteractionSurface.SurfaceData[ThetaI, ForceI].P,
                        CompressionLimit))
                    {
                        Surface.IForceLimit LimitForce;

                        if (Surface.SurfaceTools.InterpolateParallelToXYPlane(
                            CompressionLimit,
                            compressionSurface[ThetaI][ForceI - 1],
                            InteractionSurface.SurfaceData[ThetaI, ForceI],
                            out LimitForce))
                        {
                            compressionSurface[ThetaI][ForceI] = LimitForce;
                        }
                    }
                    else
                    {
                        // Points at or below the limit are kept as they are.
                        compressionSurface[ThetaI][ForceI] =
                            InteractionSurface.SurfaceData[ThetaI, ForceI];
                    }
                }
            }

            return new Surface.CInteractionSurface(
                InteractionSurface.Section,
                InteractionSurface.SteelMaterial,
                InteractionSurface.ConcreteMaterial,
                compressionSurface);
        }

        public override Surface.IInteractionSurface EnforceReductionFactor(
            Surface.IInteractionSurface InteractionSurface)
        {
            // A new factor object is made for each call.
            mReductionFactor = new CReductionFactorAS_3600_01(InteractionSurface);

            Surface.IInteractionSurface result = mReductionFactor.EnforceReductionFactor(
                InteractionSurface);

            // Reset after the factor is applied, so the section is left unrotated.
            InteractionSurface.Section.ResetRotation();

            return result;
        }

        public override INomenclature Nomenclature
        {
            get { return mNomenclature; }
        }
    }
}
