/*
 * ACI equivalent rectangular stress block: the stress is 0.85·fc where the strain is at least (1 −
 * β1)·Epsilon, and zero elsewhere.
 */
using System;
using System.Linq;
using MathExtensions;

namespace BiaxialInteraction.Materials
{
    internal class CConcreteMaterialACIRectangular : CConcreteMaterial
    {
        public CConcreteMaterialACIRectangular(double e, double fc)
            : base(e, fc)
        {
        }

        public override double GetStress(double Strain)
        {
            double Beta1;
            // β1 is 0.85 up to 4 ksi and drops after that. At 5 ksi, 0.2·(1 − 1.25) + 0.85 = 0.80,
            // with a floor of 0.65.
            if (fc.IsLessOrEqualThan(4 * UnitConversions.Stress.ksi))
                Beta1 = 0.85;
            else
                Beta1 = Math.Max(0.65, 0.2 * (1 - (fc / (4 * UnitConversions.Stress.ksi))) + 0.85);

            // Example: β1 0.85 and Epsilon 0.003 put the edge of the block at a strain of 0.00045.
            if (Strain < (1 - Beta1) * Epsilon)
                return 0;

            return 0.85 * fc;
        }

        public override double EpsilonLimit
        {
            get
            {
                return Epsilon;
            }
        }
    }
}
