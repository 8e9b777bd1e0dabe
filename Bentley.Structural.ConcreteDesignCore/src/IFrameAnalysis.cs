using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// This stores the resulting demand and criteria from each design check
	/// </summary>
	/// <typeparam name="FrAnalys"></typeparam>
	/// <typeparam name="SpAnalys"></typeparam>
	/// <typeparam name="ErrType"></typeparam>
	/// <typeparam name="WarnType"></typeparam>
	/// <typeparam name="Crits"></typeparam>
	public interface IFrameAnalysis<FrAnalys,   // FrameAnalysis
									SpAnalys,   // SpanAnalysis
									ErrType, WarnType, Crits>
	{
		/// <summary>
		/// Per-span analyses in span order.
		/// </summary>
		IReadOnlyList<SpAnalys> SpanAnalyses { get; }
		/// <summary>
		/// Errors and warnings from the frame analysis.
		/// </summary>
		IReadOnlyList<ErrType> Errors { get; }
		IReadOnlyList<WarnType> Warnings { get; }
		/// <summary>
		/// Criteria shared by the span analyses.
		/// </summary>
		Crits Criteria { get; }

		/// <summary>
		/// Merges another frame analysis span by span.
		/// </summary>
		FrAnalys WithAnalysisIncorporated(FrAnalys otherAnalysis);
	}
}
