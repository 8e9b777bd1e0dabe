/*
 * Builds one PMM interaction curve for the section at its current rotation as an array of force
 * limits, using the point calculations inherited from the base calculator. Slot 0 holds pure
 * tension and slot 31 pure compression. Slots 1–10, 11–20 and 21–30 hold points for neutral axis
 * depths rising from a small fraction of the balanced depth, through the section depth, to ten
 * times that depth. A caller that needs a full surface rotates the section between calls.
 */
using System;
using BiaxialInteraction.Section;
using BiaxialInteraction.Materials;
using MathExtensions;
using MathExtensions.XYZ;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.Calculator
{
    internal class CPMMCalculatorCurve : CPMMCalculatorPoint
    {
        /// <summary>
        /// Cubic in Value: Value 0 gives 4 and Value 1 gives 4 + 80 + 1 = 85.
        /// </summary>
        private double GetDepthFunction(double Value)
        {
            return 4 + 80 * Value + Math.Pow(Value, 3);
        }

        public CPMMCalculatorCurve(IBiaxialSection Section, ISteelMaterial SteelMaterial, IConcreteMaterial ConcreteMaterial)
            : base(Section, SteelMaterial, ConcreteMaterial)
        {
        }

        /// <summary>
        /// Calculates the axial and biaxial bending forces at 0 degrees for a given strain at extreme compression fiber
        /// </summary>
        /// <param name="Epsilon">Strain at extreme compression fiber</param>
        /// <returns>Forces-Rotation</returns>
        public void CalculatePMMCurve(double Epsilon, out IForceLimit[] CurveForces)
        {
            CurveForces = new IForceLimit[PMMConstants.NRO_TOTAL];
            double depth;
            double P, Mxx, Myy;

            //Purely pull
            CalculatePMMForTension(out P, out Mxx, out Myy);
            // Pure tension is stored with neutral axis depth 0.
            CurveForces[0] = new SForceLimit(new xyz(Mxx, Myy, P), 0, GetSectionDepth(), GetSectionDepthToReinforcing(), GetSectionRotation(), 1);

            //Purely compression
            CalculatePMMForCompression(Epsilon, out P, out Mxx, out Myy);
            // Pure compression is stored with an infinite neutral axis depth.
            CurveForces[31] = new SForceLimit(new xyz(Mxx, Myy, P), MathEx.INFINITE, GetSectionDepth(), GetSectionDepthToReinforcing(), GetSectionRotation(), 1);

            //Up to the balanced neutral axis
            double wUp = GetCbalanced();
            // The first band starts at one 31st of the balanced depth. For a balanced depth of 310
            // it uses depths 10, 40, …, 280, so the balanced depth itself is left to the next
            // band.
            double wDown = 1 * wUp / 31;
            for (int i = 0; i < 10; i++)
            {
                depth = wDown + i * (wUp - wDown) / 10;

                CalculatePMMForGivenNeutralAxis(Epsilon, depth, out P, out Mxx, out Myy);
                CurveForces[i + 1] = new SForceLimit(new xyz(Mxx, Myy, P), depth, GetSectionDepth(), GetSectionDepthToReinforcing(), GetSectionRotation(), 1);
            }

            //From the balanced to the extremes position
            wDown = wUp;
            // The second band runs from the balanced depth, at i = 0, up to nine tenths of the way
            // to the section depth.
            wUp = GetSectionDepth();
            for (int i = 0; i < 10; i++)
            {
                depth = wDown + i * (wUp - wDown) / 10;

                CalculatePMMForGivenNeutralAxis(Epsilon, depth, out P, out Mxx, out Myy);
                CurveForces[10 + i + 1] = new SForceLimit(new xyz(Mxx, Myy, P), depth, GetSectionDepth(), GetSectionDepthToReinforcing(), GetSectionRotation(), 1);
            }

            //Beyond the section depth
            for (int i = 0; i < 10; i++)
            {
                // Depth grows as D/(1 − i/10). For D = 500 this gives 500, 555.6, 625, … up to
                // 5000 at i = 9, so the last points lie close to pure compression.
                depth = GetSectionDepth() / (1d - 1d * i / 10d);

                CalculatePMMForGivenNeutralAxis(Epsilon, depth, out P, out Mxx, out Myy);
                CurveForces[20 + i + 1] = new SForceLimit(new xyz(Mxx, Myy, P), depth, GetSectionDepth(), GetSectionDepthToReinforcing(), GetSectionRotation(), 1);
            }
        }
    }
}
