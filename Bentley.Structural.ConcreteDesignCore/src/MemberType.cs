/*
 * Member kind of a span segment; values start at 1.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum MemberType
	{
		Beam = 1,
		Column = 2
	}
}
