/*
 * Stirrup kinds indexed per axis by IndexOfBarTypeX and IndexOfBarTypeY.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum TransverseRebarType
	{
		Unset,
		Open,
		Closed,
		Hoop,
		Spiral
	}
}
