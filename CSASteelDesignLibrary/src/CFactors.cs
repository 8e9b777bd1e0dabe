namespace CSASteelDesignLibrary
{
	/// <summary>
	/// Represents the factors of safety to use for design according to CSA S16-09.
	/// </summary>
	public abstract class CFactors
	{
		/// <summary>
		/// Gets the resistance factor of the structural steel
		/// </summary>
		public abstract double GetPhiStructuralSteel();

		/// <summary>
		/// This value is to be used as the resistance factor in the specified accidental situation where the full applied load is
		/// due to earthquake, or to snow or to wind or to seismic yield force effects.
		/// </summary>
		public abstract double GetUltimatePhiStructuralSteel();

	}
}
