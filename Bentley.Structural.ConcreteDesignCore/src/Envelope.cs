/*
 * Picks the minimum, maximum or critical value from GetAnalysisResult.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum Envelope
	{
		Min,
		Max,
		Critical
	}
}
