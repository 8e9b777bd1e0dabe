/*
 * Ways a rebar design spec may grow reinforcement; Unset is zero.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public enum DesignOption
	{
		Unset,
		IncreaseNumBars,
		IncreaseBarSize,
		IncreaseBarLayers,
		BundleBars
	}
}
