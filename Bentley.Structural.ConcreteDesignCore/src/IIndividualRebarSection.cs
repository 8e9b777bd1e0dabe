namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// Single bar size with its material and coating.
	/// </summary>
	public interface IIndividualRebarSection<RebMat>
	{
		/// <summary>
		/// Bar diameter.
		/// </summary>
		double Diameter { get; }
		RebMat Material { get; }                         // steel type
		double UnitAs { get; }                           // area of steel per bar
		/// <summary>
		/// Coating on the bar, which development length may depend on.
		/// </summary>
		BarCoating BarCoating { get; }

		// Essentially determine if reside in same design group
		bool IsEquivalent(IIndividualRebarSection<RebMat> other);
	}
}
