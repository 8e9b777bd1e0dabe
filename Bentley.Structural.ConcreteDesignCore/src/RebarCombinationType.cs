namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// How two rebar designs are merged: incorporation or addition.
	/// </summary>
	public enum RebarCombinationType
	{
		/// <summary>
		/// Merges by incorporating the other design's rebar.
		/// </summary>
		Incorporation,
		/// <summary>
		/// Merges by adding the other design's rebar.
		/// </summary>
		Addition,
		/// <summary>
		/// Same as Incorporation: per bar group the design with the larger steel area governs.
		/// </summary>
		Worst = Incorporation
	}
}
