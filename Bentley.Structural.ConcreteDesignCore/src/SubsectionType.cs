/*
 * Section parts that ConcreteSubSection and IsInSubsection select by.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum SubsectionType
	{
		Gross,
		ShearCoreX,
		ShearCoreY,
		TorsionCore
	}
}
