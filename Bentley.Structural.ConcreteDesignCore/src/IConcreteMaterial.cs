namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// Interface for a concrete Material. For Non-Linear Analysis
	/// </summary>
	/// <typeparam name="SSCType">Stress-Strain Curve type</typeparam>
	public interface IConcreteMaterial<SSCType> : IMaterial<SSCType>
	{
		/// <summary>
		/// \brief Young's modulus of elasticity for concrete
		/// \return the calculated Ec value
		/// </summary>
		double Ec { get; }

		/// <summary>
		/// Specified compressive strength of the concrete.
		/// </summary>
		double Fc { get; }

		/// <summary>
		/// Largest aggregate size, used where bar spacing depends on aggregate.
		/// </summary>
		double MaxAggregateSize { get; }

		/// <summary>
		/// Unit weight of the concrete.
		/// </summary>
		double Wc { get; }
	}
}
