/*
 * Placement choices outward, centered or inward.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum Offset
	{
		Out,
		Center,
		In
	}
}
