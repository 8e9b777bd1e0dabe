/*
 * Holds span design specs, added one at a time and read back by index.
 */
namespace Bentley.Structural.ConcreteDesignCore
{
	public interface IFrameDesignSpec<SpDesSpec> // SpanDesignSpec
	{
		void AddSpanDesignSpec(SpDesSpec designSpec);
		void FinishedBuilding();
		int SpanCount { get; }
		SpDesSpec SpanDesignSpecAt(int index);
	}
}
