/*
 * This is the AS rectangular stress block. It returns 0.85 fc for strains at or beyond (1 - γ)
 * times the limit strain and zero for smaller strains. γ depends on fc expressed in MPa.
 */
using System;
using UnitConversions;

namespace BiaxialInteraction.Materials
{
	internal class CConcreteMaterialASRectangular
		: CConcreteMaterial
	{
		public CConcreteMaterialASRectangular(double e, double fc)
			: base(e, fc)
		{
		}

		public override double GetStress(double Strain)
		{
			double lReferenceFc = 28.0 * Stress.MPa;
			const double lGammaSlope = 0.007;

			// γ = 0.85 - 0.007 (fc - 28 MPa), clamped to the range 0.65 to 0.85. For example, fc
			// 40 MPa gives 0.766, and with ε 0.003 the threshold strain is 0.234 × 0.003 =
			// 0.000702. fc 20 MPa gives 0.906, which is clamped to 0.85.
			double lUnclampedGamma = 0.85 - lGammaSlope * (fc - lReferenceFc) / Stress.MPa;

			double lGamma = Math.Min(0.85, Math.Max(0.65, lUnclampedGamma));

			if (Strain < (1.0 - lGamma) * Epsilon) return 0.0;

			return 0.85 * fc;
		}

		#region Properties

		public override double EpsilonLimit
		{
			get { return (Epsilon); }
		}

		#endregion
	}
}
