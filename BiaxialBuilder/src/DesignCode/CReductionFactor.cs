/*
 * Turns a nominal interaction surface into a reduced one by scaling every limit point by a factor
 * that the subclass picks per point, and returns a new surface. Each new point records its own
 * factor, which the surface uses later to divide the factor back out. The ACI variant makes the
 * factor depend on the point's axial load and the type of transverse reinforcement.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Surface;
using MathExtensions;
using MathExtensions.XYZ;
using System;
using System.Linq;

namespace BiaxialInteraction.DesignCode
{
    internal abstract class CReductionFactor
    {
        protected abstract double GetPhi(int ThetaIndex, int ForceIndex, IInteractionSurface InteractionSurface);

        /// <summary>
        /// 10% of fc times the gross area. The ACI factor drops from 0.9 at zero load to its lower
        /// bound at this load.
        /// </summary>
        protected double GetPinc(double fc, double GrossArea)
        {
            return 0.1 * fc * GrossArea;
        }

        public IInteractionSurface EnforceReductionFactor(IInteractionSurface InteractionSurface)
        {
            // Every row is sized from ForceCount, which is read from the surface data.
            IForceLimit[][] Forces = new IForceLimit[InteractionSurface.SurfaceData.ThetaCount][];
            for (int i = 0; i < InteractionSurface.SurfaceData.ThetaCount; i++)
            {
                Forces[i] = new IForceLimit[InteractionSurface.SurfaceData.ForceCount];
                for (int j = 0; j < InteractionSurface.SurfaceData.ForceCount; j++)
                {
                    double Phi = this.GetPhi(i, j, InteractionSurface);
                    Forces[i][j] = SurfaceTools.MultiplyForce(Phi, InteractionSurface.SurfaceData[i, j]);
                    // Set after scaling so the new point remembers the factor applied to it.
                    Forces[i][j].ReductionFactor = Phi;
                }
            }
            return new CInteractionSurface(InteractionSurface.Section, InteractionSurface.SteelMaterial, InteractionSurface.ConcreteMaterial, Forces);
        }
    }

    internal class CReductionFactorACI_318_99 : CReductionFactor
    {
        protected override double GetPhi(int CurveI, int PointI, IInteractionSurface Surface)
        {
            double P = Surface.SurfaceData[CurveI, PointI].P;
            double fc = Surface.ConcreteMaterial.fc;
            double GrossArea = Surface.Section.Curves.Area;

            switch (Surface.SteelMaterial.TransverseReinforcement)
            {
                case ETransverseReinforcement.Spiral:
                    {
                        // Example: P = 0 gives 0.9, and P = Pinc gives 0.75. Tension loads
                        // (negative P) would exceed 0.9 and are clamped to 0.9.
                        return Math.Max(0.75, Math.Min(0.9, 0.9 - 0.15 * P / this.GetPinc(fc, GrossArea)));
                    }
                case ETransverseReinforcement.None:
                case ETransverseReinforcement.Tie:
                    {
                        // Example: P = Pinc gives 0.9 - 0.20 = 0.70, the floor. Anything higher
                        // stays at 0.70.
                        return Math.Max(0.70, Math.Min(0.9, 0.9 - 0.20 * P / this.GetPinc(fc, GrossArea)));
                    }
                // Any other reinforcement type gets no reduction.
                default:
                    {
                        return 1.0;
                    }
            }
        }
    }
}
