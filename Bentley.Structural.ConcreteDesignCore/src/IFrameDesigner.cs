using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// Interface for determining failure of rebar design on a frame, either through analysis or design, as well as
	/// determining flagged errors and warnings in the process
	/// </summary>
	/// <typeparam name="FrDesigner"></typeparam>
	/// <typeparam name="Fr"></typeparam>
	/// <typeparam name="FrDes"></typeparam>
	/// <typeparam name="FrAnalys"></typeparam>
	/// <typeparam name="FrForce"></typeparam>
	/// <typeparam name="FrDesSpec"></typeparam>
	/// <typeparam name="FrDesData"></typeparam>
	/// <typeparam name="Crit"></typeparam>
	/// <typeparam name="SSCType"></typeparam>
	/// <typeparam name="RuleType"></typeparam>
	public interface IFrameDesigner<FrDesigner, Fr, FrDes, FrAnalys, FrForce, FrDesSpec,
		FrDesData, Crit, SSCType, RuleType>
	{
		/// <summary>
		/// Determine governing Demands along a frame from frame forces. Makes equations.
		///
		/// When this function is called FrDesign becomes frozen so that it can be used to cancel out
		/// what could happen during deisgn (ie. cracked concrete), while WrkDesign is open to different options;
		/// While both are assuming this factoring, it is possible that at the end of it, FrDesign is no longer a subset of the WrkDesign
		/// </summary>
		/// <param name="frame"></param>
		/// <param name="rebar">Working design, open to different options</param>
		/// <param name="frameForces">List of frame Forces</param>
		/// <param name="includeEquations">bool to include equations or not</param>
		/// <returns></returns>
		FrAnalys Analyze(
						 Fr frame,
						 FrDes rebar,
						 IList<FrForce> frameForces,
						 bool includeEquations);


		/// <summary>
		/// Get generic country-specific criterion being used to compute these equations (i.e., Ultimate, Service, etc.)
		/// </summary>
		Crit Criterion { get; }


		/// <summary>
		/// Given the criteria (frameRatio, forces, ...) Produces a corrected force-resisting design
		/// </summary>
		/// <param name="frame"></param>
		/// <param name="fixedRebar">user defined reinforcement, which is feasible to meet code provisions</param>
		/// <param name="workingDesign">Working rebar design from an earlier design pass (could be seeded solely from FrDesign)</param>
		/// <param name="frameForces">Frame Forces</param>
		/// <param name="designSpec">User specified CrossSectionDesignSpecs</param>
		/// <param name="designData">User specified location along frame and force criteria</param>
		/// <returns>FrDesign corrected with respect to failing demands</returns>
		FrDes Design(
					 Fr frame,
					 FrDes fixedRebar,
					 FrDes workingDesign,
					 IList<FrForce> frameForces,
					 FrDesSpec designSpec,
					 FrDesData designData);


		/// <summary>
		/// \return Count of number of calls to design()
		/// </summary>
		int DesignPass { get; }


		/// <summary>
		/// Design rule this designer checks.
		/// </summary>
		RuleType DesignRule { get; }

		/// <summary>
		/// Orders two designers; the sign of the result gives their order.
		/// </summary>
		int Compare(FrDesigner designer1, FrDesigner designer2);

	}
}
