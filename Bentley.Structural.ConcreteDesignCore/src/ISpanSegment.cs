using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// A segment is not a sub-span, it is a portion of a continuous
	/// span.
	/// </summary>
	/// <typeparam name="ConcSect"></typeparam>
	/// <typeparam name="SD"></typeparam>
	/// <typeparam name="SSCType"></typeparam>
	public interface ISpanSegment<ConcSect, SpSeg, SD, SSCType>
	{
		/// <summary>
		/// Ratios of the segment, paired with Sections by index.
		/// </summary>
		IReadOnlyList<double> SpanRatios { get; }
		/// <summary>
		/// Concrete section at each ratio.
		/// </summary>
		IReadOnlyList<ConcSect> Sections { get; }
	}
}
