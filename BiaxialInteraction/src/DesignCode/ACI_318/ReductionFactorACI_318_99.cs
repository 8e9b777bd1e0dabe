/*
 * Computes the ACI 318-99 strength reduction factor phi for each surface point from the ratio of
 * the point's axial load P to the section's capacity under uniform compression. That capacity is
 * worked out once by summing concrete curve and rebar results for a pure-compression strain
 * distribution, and it is cached for later points.
 */
using System;
using BiaxialInteraction.Sections;
using BiaxialInteraction.Materials;
using MathExtensions;
using MathExtensions.XYZ;
using BiaxialInteraction.Calculator;
using BiaxialInteraction.Surface;

namespace BiaxialInteraction.DesignCode.ACI_318
{
    class ReductionFactorACI_318_99 : ReductionFactor
    {
        private readonly InteractionSurface m_interactionSurface;
        private readonly TransverseReinforcement m_transverseReinforcement;
	    /// <summary>
	    /// Cached uniform-compression capacity; null until the first GetPinc call.
	    /// </summary>
	    private double? m_pinc = null;

        #region Implementation of ReductionFactor
        public ReductionFactorACI_318_99(InteractionSurface interactionSurface, TransverseReinforcement transverseReinforcement) : 
            base(interactionSurface)
        {
            m_interactionSurface = interactionSurface;
            m_transverseReinforcement = transverseReinforcement;
        }

		/// <summary>
		/// Integrates the concrete curves of one section under the given strain distribution; the
		/// result's z is added into the axial total.
		/// </summary>
		private xyz CurvesLimitState(IStrainDistribution strainDistribution, Section section, IGlobalSections globalSection)
		{
			CurvesCalculator curveCalculator = new CurvesCalculator(strainDistribution, section.Curves, section.Material, globalSection);
			return curveCalculator.CalculateLimitState();
		}

		/// <summary>
		/// Capacity under uniform compression is computed once and cached, so the indices only
		/// matter for the first call. The compression strain limit is read from the last step
		/// (uniform compression), since the tension steps carry other top strains.
		/// </summary>
		private void CalculatePinc (int ThetaIndex, int StrainIndex)
		{
		    if (m_pinc != null) return;
		    IStrainDistribution strainDistribution = m_interactionSurface.Surface[
                ThetaIndex, m_interactionSurface.StrainLength - 1].StrainDistribution;
            // The depth comes from whichever point triggered the first call, and the cached result
            // reuses it for every later point.
            double depth = m_interactionSurface.Surface[ThetaIndex, StrainIndex].Depth;
		    SectionsGeometry globalSections = new SectionsGeometry(m_interactionSurface.Sections);
            // Builds the uniform-compression strain state, passing MathEx.INFINITE as the third
            // argument.
            IStrainDistribution strainPmax = new StrainDistributionCompression(strainDistribution.CompressionStrainLimit,
                depth, MathEx.INFINITE);
            xyz integration = xyz.ZERO;
		    foreach (var section in m_interactionSurface.Sections)
		    {
		        // Each section adds its concrete term, then element [0] of its rebar result, into
		        // one running sum.
		        integration = integration + this.CurvesLimitState(strainPmax, section, globalSections);
                RebarsCalculator rebarsCalculator = new RebarsCalculator (strainPmax, section, globalSections);
		        integration = integration + rebarsCalculator.CalculateLimitState()[0];
		    }
		    // Only the z component is kept as the axial capacity.
		    m_pinc = integration.z;
		}

		/// <summary>
		/// Calls CalculatePinc first so that m_pinc is filled before Value is read.
		/// </summary>
		protected double GetPinc (int thetaIndex, int strainIndex)
		{
			CalculatePinc(thetaIndex, strainIndex);
			return m_pinc.Value;
		}

        protected override double GetPhi(int thetaIndex, int strainIndex)
        {
            // GetPinc runs only in the spiral and tie branches, so the default case never computes
            // the capacity.
            double P = m_interactionSurface.Surface [thetaIndex, strainIndex].P;
            switch (m_transverseReinforcement) {
            case TransverseReinforcement.Spiral:
                // Spiral: phi falls from 0.90 at P = 0 to 0.75 at P = Pinc; P/Pinc = 0.5 gives
                // 0.825. Ratios below zero are capped at 0.90.
                return System.Math.Max (0.75, System.Math.Min (0.90, 0.90 - 0.15 * P / GetPinc (thetaIndex, strainIndex)));
            case TransverseReinforcement.Tie:
	        case TransverseReinforcement.Other:
                // Tie or other: 0.90 - 0.20*P/Pinc, floored at 0.70; P/Pinc = 0.5 gives 0.80.
                return System.Math.Max (0.70, System.Math.Min (0.90, 0.90 - 0.20 * P / GetPinc (thetaIndex, strainIndex)));
            default:
                return 1.0;
            }
        }
        #endregion
    }
}
