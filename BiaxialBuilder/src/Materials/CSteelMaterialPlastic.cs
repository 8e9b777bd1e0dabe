using System;
using System.Linq;
using MathExtensions;

namespace BiaxialInteraction.Materials
{
    /// <summary>
    /// Elastic plastic steel material
    /// </summary>
    internal class CSteelMaterialPlastic : CSteelMaterial
    {
        #region Public
        public CSteelMaterialPlastic(double e, double fy, ETransverseReinforcement TransverseReinforcement)
            : base(e, fy, TransverseReinforcement)
        {
        }
        #endregion

        #region Private
        /// <summary>
        /// Calcutes a compression and tension stress
        /// </summary>
        /// <param name="Strain">Strain</param>
        /// <returns>Tension/Compression stress</returns>
        protected override double GetTensionAndCompressionStress(double Strain)
        {
            // This is an elastic response capped at plus or minus fy.
            return Math.Min(fy, Math.Max(-fy, E * Strain));
        }
        #endregion
    }
}
