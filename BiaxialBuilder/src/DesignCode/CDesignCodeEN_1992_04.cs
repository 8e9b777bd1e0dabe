/*
 * Design code that caps the compression side of every interaction curve and leaves reduction
 * factors untouched. For each curve, GetCompressionLimit finds the axial force at which
 * eccentricity reaches 0.05 times the stored depth. EnforceCompressionLimit then builds a new
 * surface in which points above that force are replaced by points interpolated onto the plane at
 * that force.
 */
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Section;
using BiaxialInteraction.Materials;
using BiaxialInteraction.Surface;
using MathExtensions;

namespace BiaxialInteraction.DesignCode
{
    internal class CDesignCodeEN_1992_04 : CDesignCode
    {
        #region Private
        private readonly INomenclature mNomenclature;

        /// <summary>
        /// Calculates the eccentricity compression limit
        /// </summary>
        /// <param name="InteractionSurface">Interaction surface</param>
        /// <param name="CurveI">Curve index</param>
        /// <returns>Compression limit</returns>
        private double GetCompressionLimit(IInteractionSurface InteractionSurface, int CurveI)
        {
            // Walks the curve from its last point down to index 1, remembering the latest
            // eccentricity still below the limit. At the first point at or above the limit it
            // linearly interpolates P between that point and the next one.
            double PrevEccentricity = 0;
            double limit = 0;
            double eccentricity;
            for (int i = InteractionSurface.SurfaceData.ForceCount - 1; i > 0; i--)
            {
                limit = 0.05 * InteractionSurface.SurfaceData[CurveI, i].Depth;
                eccentricity = InteractionSurface.SurfaceData[CurveI, i].Eccentricity;
                if (eccentricity.IsLessThan(limit))
                    PrevEccentricity = eccentricity;
                else
                {
                    // Example: PrevEccentricity 10, eccentricity 30, limit 25, P of 1000 at i and
                    // 2000 at i+1 give (1000−2000)/(30−10)·(25−10)+2000 = 1250.
                    return (InteractionSurface.SurfaceData[CurveI, i].P - InteractionSurface.SurfaceData[CurveI, i + 1].P) / (eccentricity - PrevEccentricity) * (limit - PrevEccentricity)
                        + InteractionSurface.SurfaceData[CurveI, i + 1].P;
                }
            }
            // When no point on the curve reaches the limit, the cap becomes 0.
            return 0;
        }
        #endregion

        public CDesignCodeEN_1992_04()
            :base()
        {
            // The nomenclature is created once and returned by the Nomenclature property.
            mNomenclature = new CNomenclatureEN_1992_04();
        }

        public override IInteractionSurface EnforceCompressionLimit(IInteractionSurface InteractionSurface)
        {
            // The result is a fresh array of the same ThetaCount by ForceCount shape. The input
            // surface is only read.
            IForceLimit[][] forces = new IForceLimit[InteractionSurface.SurfaceData.ThetaCount][];
            for (int i = 0; i < InteractionSurface.SurfaceData.ThetaCount; i++)
            {
                forces[i] = new IForceLimit[InteractionSurface.SurfaceData.ForceCount];
                double pmax = GetCompressionLimit(InteractionSurface, i);

                for (int j = 0; j < InteractionSurface.SurfaceData.ForceCount; j++)
                {
                    // Interpolation runs between the point already written at j−1 and the original
                    // point j. If it fails, slot j stays null.
                    if (InteractionSurface.SurfaceData[i, j].P.IsGreaterThan(pmax))
                    {
                        //It must be interpolated
                        IForceLimit point;
                        if (SurfaceTools.InterpolateParallelToXYPlane(pmax, forces[i][j - 1], InteractionSurface.SurfaceData[i, j], out point))
                            forces[i][j] = point;
                    }
                    else
                    {
                        forces[i][j] = InteractionSurface.SurfaceData[i, j];
                    }
                }
            }

            return new CInteractionSurface(InteractionSurface.Section, InteractionSurface.SteelMaterial, InteractionSurface.ConcreteMaterial, forces);
        }

        /// <summary>
        /// The code does not enforce any reduction factor
        /// </summary>
        /// <param name="InteractionSurface">Interaction surface</param>
        /// <returns>Interaction surface</returns>
        public override IInteractionSurface EnforceReductionFactor(IInteractionSurface InteractionSurface)
        {
            // Returns the same instance, unchanged.
            return InteractionSurface;
        }

        #region IDesignCode Members
        public override INomenclature Nomenclature
        {
            get
            {
                return mNomenclature;
            }
        }
        #endregion
    }
}
