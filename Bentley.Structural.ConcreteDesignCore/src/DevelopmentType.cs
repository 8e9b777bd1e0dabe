/*
 * Chooses which steel area As, SetAs and GetAs read or write.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum DevelopmentType
	{
		Raw,
		/// <summary>
		/// Explicit values put Compression at 1 and Tension at 2.
		/// </summary>
		Tension = 2,
		Compression = 1
	}
}
