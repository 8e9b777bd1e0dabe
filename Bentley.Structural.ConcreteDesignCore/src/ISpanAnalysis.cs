using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// This stores the resulting demand and criteria from each design check
	/// </summary>
	/// <typeparam name="SpAnalys"></typeparam>
	/// <typeparam name="SectAnalys"></typeparam>
	/// <typeparam name="ErrType"></typeparam>
	/// <typeparam name="WarnType"></typeparam>
	/// <typeparam name="Crits"></typeparam>
	public interface ISpanAnalysis<SpAnalys,    // SpanAnalysis
								   SectAnalys,  // CrossSectionAnalysis
								   ErrType, WarnType, Crits>
	{
		//  The span ratios for which SectionAnalyses have been calculated
		IReadOnlyList<SectAnalys> SectionAnalyses { get; }
		/// <summary>
		/// Span ratios, one per section analysis at the same index.
		/// </summary>
		IReadOnlyList<double> SpanRatios { get; }
		/// <summary>
		/// Errors and warnings of the span.
		/// </summary>
		IReadOnlyList<ErrType> Errors { get; }
		IReadOnlyList<WarnType> Warnings { get; }

		// criteria are identical so only stored once - throws if not
		Crits Criteria { get; }

		// throws if spanRatios don't line up. Incorporates their sectionanalyses. merge flag may be left in the analysis order taking over spans
		SpAnalys WithAnalysisIncorporated(SpAnalys otherAnalysis);
	}
}
