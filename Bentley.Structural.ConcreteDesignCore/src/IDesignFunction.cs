namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// IDesignFunction is an interface for a design function which checks structural capacity against
	/// demand imposed by forces. This demand - capacity ratio must be un-dimensional number  <= 1.0.
	/// </summary>
	///
	/// <typeparam name="ConcSect">Concrete Section type</typeparam>
	/// <typeparam name="RebSect">Rebar Section type</typeparam>
	/// <typeparam name="SectDesRuleAnalys">User defined cross section analysis type for design rules</typeparam>
	/// <typeparam name="Crit">User defined criteria</typeparam>
	/// <typeparam name="SectForce">Cross section force type</typeparam>
	public interface IDesignFunction<ConcSect, RebarSect, SectDesRuleAnalys, Crit, SectForce, SSCType>
	{
		/// <summary>
		/// Computes a design demand-capacity ratio for a given Concrete Section Object describing concrete
		/// properties and size, given rebar properties required at that location, and superimposed forces to be resisted
		/// (among which should be forces which nullified assumptions in the Concrete and Rebar design analysis, if
		/// any)
		/// </summary>
		/// <param name="concreteSection">Derived from ConcreteSectionOrientation, which incorporates solid shape,
		///  hollows, and rebar</param>
		/// <param name="rebarSection">User's chosen reinforcement</param>
		/// <param name="sectionForce">Forces along the frame</param>
		/// <returns>demand-capacity ratio for a given design function</returns>
		double DesignRatio(ConcSect concreteSection, RebarSect rebarSection, System.Collections.Generic.IList<SectForce> sectionForce);

		/// <summary>
		/// Computes demand - capacity ratio for a given design function and collects supporting parameters
		/// associated with the demand - capacity ratio. It uses the following inputs:
		///
		/// Computes a design demand - capacity ratio for a given concrete section, given rebar properties required at
		/// that location, and superimposed forces to be resisted ( among which should be forces which nullified assumptions in
		/// the Concrete and Rebar design analysis, if any ) along a frame.
		///
		/// This function - collects data describing a number of supporting parameters which are associated with
		/// solving the demand - capacity check and returns a design criterion against which the demand - capacity was
		/// computed.
		/// <param name="concreteSection">Derived from ConcreteSectionOrientation, which incorporates solid shape, hollows, and rebar</param>
		/// <param name="rebarSection">User's chosen reinforcement</param>
		/// <param name="sectionForce">Forces along the frame</param>
		/// <param name="includeEquations">bool to include equations</param>
		/// <returns>CrossSectionDesignRuleAnalysis, RuleX results, which are used by rebar and cross section designer to determine equations</returns>
		SectDesRuleAnalys DesignCheck(ConcSect concreteSection, RebarSect rebarSection, System.Collections.Generic.IList<SectForce> sectionForce, bool includeEquations);

		/// <summary>
		/// \brief Specifies the criteria type for this design function
		/// \return Design criteria
		/// </summary>
		Crit CriteriaType { get; }

		/// <summary>
		/// \brief Defines the curve type - Design or Nominal - to be considered when carrying out design/check calculations.
		/// This assigned value is then passed to the Forces set.
		/// \param[in] curveType Stress Strain curve type.
		/// </summary>
		SSCType CurveType { get; }
	}
}
