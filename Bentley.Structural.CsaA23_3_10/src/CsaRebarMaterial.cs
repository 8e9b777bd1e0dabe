/*
 * Builds a rebar material with two elasto-plastic stress-strain curves. The service curve uses the
 * given fy and Es, and the strength curve scales both by 0.85. Callers read the stress at a given
 * strain from either curve.
 */
namespace Bentley.Structural.CsaA23_3_10
{
    using Bentley.Structural.ConcreteDesignCore;

    /// <summary>
    /// CSA Rebar Material.
    /// </summary>
    internal class CsaRebarMaterial
        : RebarMaterial<StressStrainCurveType>,
        ICsaRebarMaterial
    {
        #region Constructor

        /// <summary>
        /// default constructor. required for serialization. do not use in general
        /// </summary>
        private CsaRebarMaterial() { }

        public CsaRebarMaterial(double fy, double Es) 
            : base (fy, Es)
        {
            this.AddStressStrainCurve(StressStrainCurveType.Service, new ElastoPlasticStressStrainCurve(fy, Es));
            // Both the yield stress and the modulus are factored: fy 400 and Es 200000 give 340
            // and 170000. FinishedBuilding is called only after both curves are added.
            this.AddStressStrainCurve(StressStrainCurveType.Strength, new ElastoPlasticStressStrainCurve(fy * 0.85, Es * 0.85));
            this.FinishedBuilding();
        }
        #endregion

        /// <summary>
        /// Looks up the curve for the requested type and evaluates it at the strain.
        /// </summary>
        public double Stress(double strain, StressStrainCurveType stressStrainCuveType)
        {
            return this.GetStressStrainCurve(stressStrainCuveType).Stress(strain);
        }
    }
}
