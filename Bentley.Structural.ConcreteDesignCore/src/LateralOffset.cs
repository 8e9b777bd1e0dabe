/*
 * Side-to-side placement choices: left, right or centered.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum LateralOffset
	{
		Left,
		Right,
		Center
	}
}
