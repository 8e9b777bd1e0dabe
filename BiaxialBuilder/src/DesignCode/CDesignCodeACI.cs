/*
 * The ACI design codes share a CNomenclature and a compression cap in this base. The cap scales
 * the surface's compressive strength by a factor chosen from the steel's transverse reinforcement
 * and clips every point above it. The strength reduction factor is left to each ACI edition.
 */
using BiaxialInteraction.Materials;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode
{
	internal abstract class CDesignCodeACI
		: CDesignCode
	{
		#region Private Fields

		INomenclature mNomenclature = null;

		#endregion

		#region Internal Members

		#region Constructors

		public CDesignCodeACI()
		{
			mNomenclature = new CNomenclature();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Spiral reinforcement gives 0.85, Tie or None gives 0.80, and any other value gives 1.0,
		/// which leaves the strength unreduced.
		/// </summary>
		private double GetCompressionReductionFactor(ETransverseReinforcement TransverseReinforcement)
		{
			switch (TransverseReinforcement)
			{
				case ETransverseReinforcement.Spiral:
					return (0.85); // ACI318-05, page 59, Table 9.3.2.7, Item (5)
				case ETransverseReinforcement.Tie:
				case ETransverseReinforcement.None:
					return (0.80); // ACI318-05, page 59, Table 9.3.2.7, Item (4)
				default:
					return (1.0);
			}
		}

		#endregion

		#region Overrides

		/// <summary>
		/// The cap is the factor times CompressiveStrength; for example, ties with 5000 give 4000.
		/// Points with P at or below the cap are copied. A point above it is replaced by a point at
		/// P equal to the cap, interpolated between the previous, already capped entry and this
		/// one. If the interpolation fails, the entry stays null. The first point of each curve
		/// must not exceed the cap, because this step reads index j - 1. A new surface is returned,
		/// and the input's point arrays are left as they were.
		/// </summary>
		public override IInteractionSurface EnforceCompressionLimit(IInteractionSurface InteractionSurface)
		{
            double lDesignForce = GetCompressionReductionFactor(InteractionSurface.SteelMaterial.TransverseReinforcement) * InteractionSurface.CompressiveStrength;
            IForceLimit[][] lSurface = new IForceLimit[InteractionSurface.SurfaceData.ThetaCount][];

            for (int k = 0; k < InteractionSurface.SurfaceData.ThetaCount; k++)
            {
                lSurface[k] = new IForceLimit[InteractionSurface.SurfaceData.ForceCount];
                for (int j = 0; j < InteractionSurface.SurfaceData.ForceCount; j++)
                {
                    if (MathExtensions.MathEx.IsGreaterThan(InteractionSurface.SurfaceData[k, j].P, lDesignForce))
                    {
                        IForceLimit lForce;
                        if (SurfaceTools.InterpolateParallelToXYPlane(lDesignForce, lSurface[k][j - 1], InteractionSurface.SurfaceData[k, j], out lForce))
                            lSurface[k][j] = lForce;
                    }
                    else
                        lSurface[k][j] = InteractionSurface.SurfaceData[k, j];
                }
            }
            return new CInteractionSurface(InteractionSurface.Section, InteractionSurface.SteelMaterial, InteractionSurface.ConcreteMaterial, lSurface);
		}
		
		#region Properties

		/// <summary>
		/// The same nomenclature object, created in the constructor, is returned on every read.
		/// </summary>
		public override INomenclature Nomenclature
		{
			get { return (mNomenclature); }
		}

		#endregion


		#endregion

		#endregion
	}
}
