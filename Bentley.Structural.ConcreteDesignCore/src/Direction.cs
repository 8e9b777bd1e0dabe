namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// Side a section edge is offset to; the values index the offset polylines in GeometryHelper.
	/// </summary>
	public enum Direction
	{
		Top,
		Bottom,
		Left,
		Right
	}
}
