/*
 * Coating options for a bar type, reported by IIndividualRebarSection.BarCoating.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum BarCoating
	{
		None,
		Epoxy
	}
}
