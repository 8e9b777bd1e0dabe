using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// Design of a whole frame, held as one design per span.
	/// </summary>
	public interface IFrameDesign<FrDes,        // FrameDesign
								  SpDes,        // SpanDesign
								  ErrType, WarnType>
	{
		// Reinforced frame design is represented as sections of frame between this and
		// other spans - so we direct application to other span
		IReadOnlyList<SpDes> SpanDesigns { get; }
		/// <summary>
		/// Errors and warnings from designing the frame.
		/// </summary>
		IReadOnlyList<ErrType> Errors { get; }
		IReadOnlyList<WarnType> Warnings { get; }

		/// <summary>
		/// Merges another frame design using incorporation.
		/// </summary>
		FrDes WithDesignIncorporated(FrDes otherDesign);
		/// <summary>
		/// Merges another frame design using addition.
		/// </summary>
		FrDes WithDesignAdded(FrDes otherDesign);
	}
}
