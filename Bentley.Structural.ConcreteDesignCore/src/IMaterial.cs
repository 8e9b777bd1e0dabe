namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Interface for retrieving Material values
    /// </summary>
    /// <typeparam name="SSCType">User specified stress-strain curve type </typeparam>
    public interface IMaterial<SSCType>
    {
        /// <summary>
        /// Stress-strain curve of the chosen type, design value or nominal.
        /// </summary>
        StressStrainCurve GetStressStrainCurve(SSCType curveType);
    }
}
