using Bentley.Structural.ConcreteDesignCore;

namespace Bentley.Structural.Nbr6118_07
{
    /// <summary>
    /// Data to describe concrete material.
    /// </summary>
    public interface INbrConcreteMaterial
    {
        /// <summary>
        /// Calculates the stress at the given strain for the given stress/strain curve.
        /// </summary>
        double Stress(double strain, StressStrainCurveType stressStrainCurveType);
    }
}
