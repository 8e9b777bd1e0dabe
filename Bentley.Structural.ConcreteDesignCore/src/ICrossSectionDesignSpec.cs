using System.Collections.Generic;

namespace Bentley.Structural.ConcreteDesignCore
{
	/// <summary>
	/// User choices for designing one cross section: rebar specs per bar position and transverse
	/// bar material.
	/// </summary>
	public interface ICrossSectionDesignSpec<RebSect,           // RebarSection
											 RebDesSpec,        // RebarDesignSpec
											 SectDesData,       // CrossSectionDesignData
											 IndRebSect,        // IndividualRebarSection
											 Crits,           // Criteria
											 BarPos,            // BarPosition
											 SSCType>      // StressStrainCurveType
	{
		/// to customize, pass correct RebarDesignSpec object to the orientation of the specified barPosition
		/// The spec copies need to be preserved in the original frame to support partial designs and end region designs

		RebDesSpec RebarDesignSpec(BarPos barPosition);

		/// <summary>
		/// Spec at a position in the list; the index matches IndexForRebarDesignSpec.
		/// </summary>
		RebDesSpec RebarDesignSpec(int index);

		/// <summary>
		/// Position of a spec in this design spec's list.
		/// </summary>
		int IndexForRebarDesignSpec(RebDesSpec designSpec);

		/// <summary>
		/// Specs sharing a design group; several positions may share one group.
		/// </summary>
		List<RebDesSpec> RebarDesignSpecs(int designGroup);

		/// <summary>
		/// All specs of this section.
		/// </summary>
		List<RebDesSpec> RebarDesignSpecs();

		/// <summary>
		/// Number of specs, the upper bound for index lookups.
		/// </summary>
		int DesignSpecCount { get; }

		/// <summary>
		/// Transverse bar material along each axis.
		/// </summary>
		IndRebSect TransverseRebarMaterialX { get; }

		IndRebSect TransverseRebarMaterialY { get; }

		/// <summary>
		/// Transverse bar type code.
		/// </summary>
		int TransverseBarType { get; }

		/// <summary>
		/// \brief Retrieves all design group indexes
		/// return A copy of the list of design group indexes
		/// </summary>
		List<int> DesignGroupIndexes();

		/// <summary>
		/// Builds a rebar section that can be designed, holding separate criteria for developed and
		/// raw steel.
		/// </summary>
		RebSect CreateDesignableRebarSection(Crits criteriaDevTension,
		   									 Crits criteriaRaw, SectDesData designData);
	}
}
