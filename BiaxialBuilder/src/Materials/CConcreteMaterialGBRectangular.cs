namespace BiaxialInteraction.Materials
{
	internal class CConcreteMaterialGBRectangular
		: CConcreteMaterial
	{
		public CConcreteMaterialGBRectangular(double e, double fcu)
			: base(e, fcu)
		{
		}
		/// <summary>
		/// Parabola rising to the design fc at e0, then constant.
		/// </summary>
		public override double GetStress(double Strain)
		{
			//Strain is positive
			double e0 = CalcEpsilon0();
			double fc = GetConcreteFc();
			double n = CalcN();

			if (Strain < 0) return 0;
			if (MathExtensions.MathEx.IsLessOrEqualThan(Strain, e0))
				return fc * (1.0 - System.Math.Pow(1.0 - Strain / e0, n));

			return fc;
		}

		private double CalcEpsilon0()
		{
			// Computed from fcu in MPa; e.g. fcu 30 gives 0.002 - 0.0001 = 0.0019.
			return 0.002 + 0.5 * (FcuMPa - 50.0) * 1e-5;
		}

		private double CalcN()
		{
			// At most 2, so for fcu up to 50 MPa this gives 2; fcu 60 gives 1.833.
			return System.Math.Min(2.0, 2.0 - (FcuMPa - 50.0) / 60.0);
		}
		private double GetConcreteFc()
		{
			double lfc, lbeta = 0.76, lS;
			double lfcu = FcuMPa;

			if (lfcu < 50.0001)
			{
				lbeta = 0.76;
			}
			else
			{
				lbeta = (lfcu / 500.0 + 0.66);
			}

			if (lfcu < 40.0001)
			{
				lS = 1.0;
			}
			else
			{
				lS = (1.13 - 0.00325 * lfcu);
			}

			lfc = 0.88 * (lbeta * lS) * lfcu / 1.4;
			// Rounds to one decimal place in MPa, e.g. 21.46 becomes 21.5, then back to the current units.
			lfc = (int)(lfc * 10.0 + 0.5) / 10.0;

			return lfc * UnitConversions.Stress.MPa;
		}

		#region Properties

		/// <summary>
		/// fcu in MPa, whatever units the host gives it in.
		/// </summary>
		private double FcuMPa
		{
			get { return fc / UnitConversions.Stress.MPa; }
		}

		public override double EpsilonLimit
		{
			get { return (Epsilon); }
		}

		#endregion
	}
}
