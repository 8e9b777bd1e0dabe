/*
 * Face of a section that a rebar group or design spec occupies.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum BarPosition
	{
		None,
		Top,
		Bottom,
		Left,
		Right
	}
}
