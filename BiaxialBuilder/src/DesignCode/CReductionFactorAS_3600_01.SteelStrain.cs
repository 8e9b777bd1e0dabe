/*
 * Gives the AS 3600 reduction factor phi for one surface point, from the reinforcement strain
 * implied by the neutral-axis depth, mapped onto values from 0.6 to 0.9.
 */
using System;
using BiaxialInteraction.Surface;
using BiaxialInteraction.Materials;
using MathExtensions;

namespace BiaxialInteraction.DesignCode
{
    internal class CReductionFactorAS_3600_01 : CReductionFactor
    {
        /// <summary>
        /// GetPhi receives the surface on every call, so nothing is kept here.
        /// </summary>
        public CReductionFactorAS_3600_01(IInteractionSurface InteractionSurface)
        {
        }

        protected override double GetPhi(
            int ThetaIndex,
            int ForceIndex,
            IInteractionSurface InteractionSurface)
        {
            double c = InteractionSurface.SurfaceData[ThetaIndex, ForceIndex].c;
            double d = InteractionSurface.SurfaceData[ThetaIndex, ForceIndex].DepthToRebar;
            double P = InteractionSurface.SurfaceData[ThetaIndex, ForceIndex].P;
            // epsilon t
            double et = InteractionSurface.ConcreteMaterial.Epsilon;
            // epsilon s
            double es = et * (1 / (c / d) - 1);

            if (P > MathEx.ZERO &&
                P < GetPinc(InteractionSurface.ConcreteMaterial.fc,InteractionSurface.Section.Curves.Area))
            {
                // For positive axial force below GetPinc, the strain is capped at 0.005.
                es = System.Math.Min(0.005, es);
            }

            const double es1 = 1.8 / 100;
            const double es2 = 5d / 1000;

            if (es.IsLessThan(es1))
            {
                // Strains below es1, 0.018, give 0.6.
                return 0.6;
            }
            else if (es.IsLessThanOrEqual(es2))
            {
                return 0.6 + (es - es1) * (6d / 7);
            }
            else
            {
                return 0.9; 
            }
        }
    }
}
