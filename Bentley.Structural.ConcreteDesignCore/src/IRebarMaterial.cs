namespace Bentley.Structural.ConcreteDesignCore
{
    /// <summary>
    /// Interface for RebarMaterial
    /// </summary>
    /// <typeparam name="SSCType">User specified Stress Strain Curve type</typeparam>
    public interface IRebarMaterial<SSCType> : IMaterial<SSCType>
    {
        /// <summary>
        /// Modulus Of Steel
        /// </summary>
        double Es { get; }
        /// <summary>
        /// Yield Strength Of Steel
        /// </summary>
        double Fy { get; }

        /// <summary>
        /// True if the rebar materials are the same
        /// </summary>
        /// <param name="other">The Rebar Material to compare</param>
        /// <returns></returns>
        bool IsEquivalent(IRebarMaterial<SSCType> other);
    }
}
