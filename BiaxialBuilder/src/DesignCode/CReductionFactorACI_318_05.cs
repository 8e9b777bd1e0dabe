/*
 * Gives the ACI 318-05 strength reduction factor phi for one surface point, from the reinforcement
 * strain implied by the neutral-axis depth; phi rises linearly from its floor at strain 0.002 to
 * 0.9 at 0.005.
 */
using BiaxialInteraction.Surface;
using BiaxialInteraction.Materials;
using MathExtensions;

namespace BiaxialInteraction.DesignCode
{
    internal class CReductionFactorACI_318_05 : CReductionFactor
    {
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
                // For positive axial force below GetPinc, the strain is capped at 0.005, the point
                // where both curves reach 0.9.
                es = System.Math.Min(0.005, es);
            }

            switch (InteractionSurface.SteelMaterial.TransverseReinforcement)
            {
                case ETransverseReinforcement.Spiral:
                    // Spiral: 0.7 at strain 0.002; for example, strain 0.0035 gives 0.7 +
                    // 0.0015·200/3 = 0.8.
                    return System.Math.Max(0.7, System.Math.Min(0.9, 0.7 + (es - 0.002) * 200 / 3));
                case ETransverseReinforcement.None:
                    // Floor 0.65; for example, strain 0.0035 gives 0.65 + 0.0015·250/3 = 0.775.
                    return System.Math.Max(0.65, System.Math.Min(0.9, 0.65 + (es - 0.002) * 250 / 3));
                case ETransverseReinforcement.Tie:
                    return System.Math.Max(0.65, System.Math.Min(0.9, 0.65 + (es - 0.002) * 250 / 3));
                default:
                    // Any other reinforcement type gives 1, no reduction.
                    return 1;
            }
        }
    }
}
