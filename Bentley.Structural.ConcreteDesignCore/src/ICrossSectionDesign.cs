using System.Collections.Generic;
using System.Linq;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// Result of designing one cross section: rebar plus its errors and warnings.
	/// </summary>
	public interface ICrossSectionDesign<SectDes,       // CrossSectionDesign
										 RebSect,       // RebarSection
										 ErrType, WarnType>
	{

		// Each operation (addition+incorporation, singleplex calculation, duplex calculation,
		// or single-frame analysis) has different combination logic when dealing with
		// rebar design.  This CrossSectionDesign design is a container classs just like
		// RebarSection for a particular combination logic.
		//
		// Example rebar combination logic for each:
		//   Singleplex calculation will add any missing required bars (i.e., create a rebarsection copy of
		//     the designspec of the appropriate size and location(s)) to the fixed rebarsection.
		//   Duplex combination will add any aditional missing rebar computed by the working design that
		//     does not already exist in the fixed rebarsection.
		//   Superposition uses LeftHandIncorporatesRightHand(RightHand.WithNormalizedAndClearedAsDev()) so that
		//     the force combination is bounded by training locations specified by the user for the combination of
		//     forces - not the combination of envelopes.
		//   RebarCombinationType.Addition is used by FrameAnalyzer to make the cross sections from different
		//     FrameDesigns (e.g., Taper) appear compatible from the view of the FrameAnalyzer::Load method.
		//     This is used primarily in Taper, which does multiple designs on the same frame, for different cross sections,
		//     and then aggregates them.
		// Production code end cases can pass designs with cross sections that do not have the same rebar or input groupings.
		// Logic is satisfied if at end of combination an i-th CrossSection in the left hand design can answer
		// to be "incorporating" an equivalent i-th CrossSection. The rebar is considered "equivalent"
		// if it has cross sections that can look at each other and determine if the sections of one
		// are equivalent to the sections of the other (same concrete properties and same barsize, material, location...)
		SectDes WithDesignIncorporated(SectDes otherDesign);

		/// <summary>
		/// Combines by adding the other design's rebar, as in addition combination.
		/// </summary>
		SectDes WithDesignAdded(SectDes otherDesign);

		/// <summary>
		/// Blends two designs; the fraction is the weight given to this design.
		/// </summary>
		SectDes WithDesignInterpolated(SectDes otherDesign, double thisDesignInterpolationFraction);

		/// <summary>
		/// Rebar of this design.
		/// </summary>
		RebSect Rebar { get; }
		IReadOnlyList<ErrType> Errors { get; }
		IReadOnlyList<WarnType> Warnings { get; }

		/// <summary>
		/// True when longitudinal bars exist.
		/// </summary>
		bool HasLongitudinalRebar { get; }

		/// <summary>
		/// True when transverse reinforcement exists.
		/// </summary>
		bool HasTransverseRebar { get; }

	}
}
